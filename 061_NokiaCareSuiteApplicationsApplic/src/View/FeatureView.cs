/*
 * Shows one button per feature, stacked in a single panel, and raises FeatureSelected with the
 * feature's Name when a button is clicked. SetFeatures moves itself to the UI thread if needed,
 * then rebuilds the whole list. UpdateVisibilities then places the buttons top to bottom and
 * rounds the outer corners of the stack. Buttons are tracked by display name, but a selection
 * reports the button's Name, which holds the feature's Name.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.View
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Nokia.CareSuite.Applications.ApplicationLauncher.Application;
    using Nokia.CareSuite.UI.Controls;

    public class FeatureView : UserControl
    {
        /// <summary>
        /// Keyed by display name, so display names must be unique for every button to be
        /// positioned; the order in which this dictionary enumerates decides the stacking order.
        /// </summary>
        private readonly Dictionary<string, FeatureControl> featureControls = new Dictionary<string, FeatureControl>();
        private IContainer components;
        private Panel toolsContainer;

        public FeatureView()
        {
            this.InitializeComponent();
        }

        public event EventHandler<EventArgs> ItemAdded;

        public event EventHandler<FeatureSelectedEventArgs> FeatureSelected;

        /// <summary>
        /// Invoke blocks until the UI thread has run the call. ItemAdded fires once per feature,
        /// before the layout pass.
        /// </summary>
        public void SetFeatures(IEnumerable<Feature> features)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<IEnumerable<Feature>>(this.SetFeatures), features);
                return;
            }

            // Empties both the dictionary and the panel, so a rebuild leaves no earlier buttons
            // behind.
            this.Clear();
            foreach (Feature feature in features)
            {
                this.AddFeatureItem(feature);
            }

            this.UpdateVisibilities();
        }

        private void Clear()
        {
            var removedControls = this.toolsContainer.Controls.Cast<Control>().ToList();
            this.featureControls.Clear();
            this.toolsContainer.Controls.Clear();
            foreach (Control removedControl in removedControls)
            {
                var removedButton = removedControl as ButtonBase;
                if (removedButton != null && removedButton.Image != null)
                {
                    removedButton.Image.Dispose();
                }

                removedControl.Dispose();
            }
        }

        private void AddFeatureItem(Feature feature)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<Feature>(this.AddFeatureItem), feature);
                return;
            }

            FeatureControl control = this.CreateFeatureControl(feature.Name, feature.DisplayName, feature.Icon);
            this.featureControls[feature.DisplayName] = control;
            this.toolsContainer.Controls.Add(control.ButtonItem);

            EventHandler<EventArgs> handler = this.ItemAdded;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private FeatureControl CreateFeatureControl(string name, string displayName, Icon icon)
        {
            var button = CreateFeatureItemButton(name, displayName, icon);

            var result = new FeatureControl(button);

            return result;
        }

        /// <summary>
        /// Every button starts 27 high, which becomes the stacking step; an icon, if given, is
        /// scaled to a 19 by 18 bitmap.
        /// </summary>
        private FeatureItemButton CreateFeatureItemButton(string name, string displayName, Icon icon)
        {
            var featureButton = new FeatureItemButton
                                          {
                                              Text = "     " + displayName,
                                              Visible = true,
                                              Name = name,
                                              Enabled = true,
                                              Padding = new Padding(10, 0, 0, 0),
                                              Height = 27
                                          };
            featureButton.Click += this.HandleButtonFeatureClick;

            if (icon != null)
            {
                using (Bitmap iconBitmap = icon.ToBitmap())
                {
                    featureButton.Image = new Bitmap(iconBitmap, new Size(19, 18));
                }
            }

            return featureButton;
        }

        /// <summary>
        /// Reports the Name set in CreateFeatureItemButton, not the display name; clicks from any
        /// other kind of sender are ignored.
        /// </summary>
        private void HandleButtonFeatureClick(object sender, EventArgs e)
        {
            var selectedItem = sender as FeatureItemButton;

            if (selectedItem == null)
            {
                return;
            }

            var handler = this.FeatureSelected;
            if (handler != null)
            {
                handler(this, new FeatureSelectedEventArgs((selectedItem).Name));
            }
        }

        /// <summary>
        /// A single visible button fills the width with all corners rounded. Otherwise the stacking
        /// pass runs, which does nothing when there are no buttons, and the control repaints with
        /// its children.
        /// </summary>
        private void UpdateVisibilities()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.UpdateVisibilities));
                return;
            }

            var visibleItems = this.CreateVisibleItemsList();

            if (visibleItems.Count == 1)
            {
                FeatureItemButton featureItem = this.featureControls[visibleItems[0]].ButtonItem;
                featureItem.Top = 0;
                featureItem.Width = this.DisplayRectangle.Width;
                featureItem.RoundCorner = RoundedCornerState.All;
                featureItem.Visible = true;
            }
            else
            {
                this.HandleMultipleVisibleToolItemsSkinning(visibleItems);
                this.Invalidate(true);
            }
        }

        /// <summary>
        /// Filters on the FeatureControl flag, not on the button's own Visible property.
        /// </summary>
        private List<string> CreateVisibleItemsList()
        {
            return this.featureControls
                .Where(control => control.Value.Visible)
                .Select(control => control.Key)
                .ToList();
        }

        /// <summary>
        /// Stacks buttons from the top, each placed at the sum of the earlier heights. The first
        /// gets top corners; a later one gets bottom corners if it is last or the next would
        /// overrun the panel. With a panel 80 high and three 27-high buttons, the second ends at
        /// 54, and 54 + 27 exceeds 80, so the second and third both get bottom corners.
        /// </summary>
        private void HandleMultipleVisibleToolItemsSkinning(IList<string> visibleItems)
        {
            int top = 0;
            for (int i = 0; i < visibleItems.Count; i++)
            {
                FeatureItemButton featureItem = this.featureControls[visibleItems[i]].ButtonItem;
                featureItem.Top = top;
                featureItem.Width = this.DisplayRectangle.Width;
                top += featureItem.Height;

                if (i == 0)
                {
                    featureItem.RoundCorner = RoundedCornerState.TopLeft | RoundedCornerState.TopRight;
                }
                else if ((i == visibleItems.Count - 1) || (top + featureItem.Height > this.toolsContainer.Height))
                {
                    featureItem.RoundCorner = RoundedCornerState.BottomRight | RoundedCornerState.BottomLeft;
                }
                else
                {
                    featureItem.RoundCorner = RoundedCornerState.None;
                }

                featureItem.Visible = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel fills this control, and both grow and shrink with their content.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolsContainer = new Panel();
            this.SuspendLayout();

            // 
            // toolsContainer
            // 
            this.toolsContainer.AutoSize = true;
            this.toolsContainer.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.toolsContainer.BackColor = Color.Transparent;
            this.toolsContainer.Dock = DockStyle.Fill;
            this.toolsContainer.Location = new Point(0, 0);
            this.toolsContainer.Margin = new Padding(0);
            this.toolsContainer.Name = "toolsContainer";
            this.toolsContainer.Size = new Size(0, 0);
            this.toolsContainer.TabIndex = 2;

            // 
            // FeatureView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.toolsContainer);
            this.Name = "FeatureView";
            this.Size = new Size(0, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Pairs a button with a visibility flag that starts true. The constructor casts its
        /// argument, so the argument must be a FeatureItemButton.
        /// </summary>
        private class FeatureControl
        {
            public FeatureControl(RadioButton buttonItem)
            {
                this.ButtonItem = (FeatureItemButton)buttonItem;

                this.Visible = true;
            }

            public FeatureItemButton ButtonItem { get; private set; }

            public bool Visible { get; set; }
        }
    }
}
