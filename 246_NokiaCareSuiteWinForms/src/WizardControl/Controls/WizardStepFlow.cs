/*
 * The side list of the WizardControl: one line per step added, each drawn with the icon and font
 * of the appearance that belongs to the step's state (current, complete, not OK, not run,
 * skipped, undefined).
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.WizardControl.Controls
{
    /// <summary>How a step in a given state is drawn.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class WizardStepAppearance
    {
        public Font Font { get; set; }

        public Image Icon { get; set; }
    }

    /// <summary>A step line of the WizardStepFlow.</summary>
    public class WizardStepFlowItem
    {
        public WizardStepFlowItem(string text, WizardStepFlowItemState state)
        {
            Text = text;
            State = state;
        }

        public string Text { get; set; }

        public WizardStepFlowItemState State { get; set; }
    }

    public class WizardStepFlow : FlowLayoutPanel
    {
        public WizardStepFlow()
        {
            FlowDirection = FlowDirection.TopDown;
            WrapContents = false;
            AutoScroll = true;
            Padding = new Padding(10);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public WizardStepAppearance AppearanceComplete { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public WizardStepAppearance AppearanceCurrentStep { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public WizardStepAppearance AppearanceNotOk { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public WizardStepAppearance AppearanceNotRun { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public WizardStepAppearance AppearanceSkipped { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public WizardStepAppearance AppearanceUndefined { get; set; }

        public void AddItem(WizardStepFlowItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            WizardStepAppearance appearance = GetAppearance(item.State) ?? new WizardStepAppearance();
            var row = new FlowLayoutPanel
            {
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                WrapContents = false,
                Margin = new Padding(0, 0, 0, 15),
                BackColor = Color.Transparent,
                Tag = item
            };
            row.Controls.Add(new PictureBox
            {
                Size = new Size(16, 16),
                SizeMode = PictureBoxSizeMode.CenterImage,
                Image = appearance.Icon,
                Margin = new Padding(0, 0, 6, 0)
            });
            var label = new Label
            {
                AutoSize = true,
                Text = item.Text,
                Margin = new Padding(0),
                BackColor = Color.Transparent
            };
            if (appearance.Font != null)
            {
                label.Font = appearance.Font;
            }
            row.Controls.Add(label);
            Controls.Add(row);
        }

        public void Clear()
        {
            while (Controls.Count > 0)
            {
                Control control = Controls[0];
                Controls.RemoveAt(0);
                control.Dispose();
            }
        }

        public void RemoveLastItem()
        {
            if (Controls.Count > 0)
            {
                Control control = Controls[Controls.Count - 1];
                Controls.Remove(control);
                control.Dispose();
            }
        }

        private WizardStepAppearance GetAppearance(WizardStepFlowItemState state)
        {
            switch (state)
            {
                case WizardStepFlowItemState.CurrentStep:
                    return AppearanceCurrentStep;
                case WizardStepFlowItemState.Complete:
                    return AppearanceComplete;
                case WizardStepFlowItemState.NotOk:
                    return AppearanceNotOk;
                case WizardStepFlowItemState.NotRun:
                    return AppearanceNotRun;
                case WizardStepFlowItemState.Skipped:
                    return AppearanceSkipped;
                default:
                    return AppearanceUndefined;
            }
        }
    }
}
