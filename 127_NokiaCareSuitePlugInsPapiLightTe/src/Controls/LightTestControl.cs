/*
 * A Windows Forms user control that lets the user pick a light target and an on or off state, and
 * returns both as typed values. The constructor fills the state list once from the State enum
 * names. Targets arrive later through SetLightTestTargets. Every read and write of the combo boxes
 * goes through Utilities.InvokeIfNeeded with this control.
 */
#region Using Directives

using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.PapiLightTest.Tools;

#endregion

namespace Nokia.CareSuite.PlugIns.PapiLightTest.Controls
{
    [ExcludeFromCodeCoverage]
    internal class LightTestControl : UserControl, ILightTestControl
    {
        private IContainer components;
        private Label stateLabel;
        private Label targetLabel;
        private ComboBox targetComboBox;
        private Label headerLabel;
        private ComboBox stateComboBox;

        public LightTestControl()
        {
            InitializeComponent();
            // The list holds the enum names as strings, so the State getter parses the selected
            // string back and the setter selects by value.ToString(); for example, State.On
            // selects "On".
            stateComboBox.DataSource = System.Enum.GetNames(typeof(State));
        }

        public State State
        {
            get
            {
                return Utilities.InvokeIfNeeded(this, () =>
                                        {
                                            return (State)System.Enum.Parse(typeof(State), stateComboBox.SelectedItem.ToString());
                                        });
            }

            set
            {
                Utilities.InvokeIfNeeded(this, () => stateComboBox.SelectedItem = value.ToString());
            }
        }

        public LightTarget Target
        {
            get
            {
                return Utilities.InvokeIfNeeded(
                    this,
                    () =>
                    {
                        // The items are the LightTarget objects from the bound source, so the
                        // selected item casts straight back to LightTarget.
                        return (LightTarget)targetComboBox.SelectedItem;
                    });
            }
        }

        public void SetLightTestTargets(IEnumerable<LightTarget> lightTestTargets)
        {
            Utilities.InvokeIfNeeded(
                this,
                () =>
                {
                    // Both members are set before DataSource, so the list shows each target's Name
                    // from the first binding.
                    targetComboBox.DisplayMember = "Name";
                    targetComboBox.ValueMember = "Name";
                    targetComboBox.DataSource = lightTestTargets;
                }
            );
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.stateLabel = new Label();
            this.targetLabel = new Label();
            this.targetComboBox = new ComboBox();
            this.headerLabel = new Label();
            this.stateComboBox = new ComboBox();
            this.SuspendLayout();
            // 
            // stateLabel
            // 
            this.stateLabel.AutoSize = true;
            this.stateLabel.Location = new Point(40, 86);
            this.stateLabel.Name = "stateLabel";
            this.stateLabel.Size = new Size(35, 13);
            this.stateLabel.TabIndex = 8;
            this.stateLabel.Text = "State:";
            // 
            // targetLabel
            // 
            this.targetLabel.AutoSize = true;
            this.targetLabel.Location = new Point(40, 59);
            this.targetLabel.Name = "targetLabel";
            this.targetLabel.Size = new Size(41, 13);
            this.targetLabel.TabIndex = 7;
            this.targetLabel.Text = "Target:";
            // 
            // targetComboBox
            // 
            this.targetComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.targetComboBox.Location = new Point(101, 56);
            this.targetComboBox.Name = "targetComboBox";
            this.targetComboBox.Size = new Size(211, 21);
            this.targetComboBox.TabIndex = 1;
            // 
            // headerLabel
            // 
            this.headerLabel.AutoSize = true;
            this.headerLabel.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(238)));
            this.headerLabel.Location = new Point(40, 30);
            this.headerLabel.Margin = new Padding(0, 0, 3, 10);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Size = new Size(76, 16);
            this.headerLabel.TabIndex = 6;
            this.headerLabel.Text = "Light Test";
            // 
            // stateComboBox
            // 
            this.stateComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.stateComboBox.Location = new Point(101, 83);
            this.stateComboBox.Name = "stateComboBox";
            this.stateComboBox.Size = new Size(211, 21);
            this.stateComboBox.TabIndex = 2;
            // 
            // LightTestControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.stateComboBox);
            this.Controls.Add(this.stateLabel);
            this.Controls.Add(this.targetLabel);
            this.Controls.Add(this.targetComboBox);
            this.Controls.Add(this.headerLabel);
            this.MaximumSize = new Size(352, 192);
            this.MinimumSize = new Size(352, 192);
            this.Name = "LightTestControl";
            this.Size = new Size(352, 192);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
