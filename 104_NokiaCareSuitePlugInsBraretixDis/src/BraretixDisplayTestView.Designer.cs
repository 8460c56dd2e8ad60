using Nokia.CareSuite.UI.Controls;

namespace Nokia.CareSuite.PlugIns.BraretixDisplayTest
{
    partial class BraretixDisplayTestView
    {
        private System.ComponentModel.IContainer components = null;
        private PlugInOverview plugInOverview1;
        private System.Windows.Forms.Panel panelPatterns;
        private FlickerFreeListBox patternTestControl;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.plugInOverview1 = new PlugInOverview();
            this.panelPatterns = new System.Windows.Forms.Panel();
            this.patternTestControl = new FlickerFreeListBox();
            this.panel1.SuspendLayout();
            this.plugInOverview1.SuspendLayout();
            this.SuspendLayout();

            this.panel1.Controls.Add(this.panelPatterns);
            this.panel1.Controls.Add(this.plugInOverview1);
            this.panel1.Size = new System.Drawing.Size(427, 417);

            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 445);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(427, 55);

            this.plugInOverview1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.plugInOverview1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.plugInOverview1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.Header.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview1.Header.Enabled = true;
            this.plugInOverview1.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.plugInOverview1.Header.Height = 35;
            this.plugInOverview1.Header.Image = null;
            this.plugInOverview1.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.plugInOverview1.Header.IsExpanded = true;
            this.plugInOverview1.Header.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.plugInOverview1.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview1.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Header.Name = "SectionHeader";
            this.plugInOverview1.Header.Size = new System.Drawing.Size(335, 35);
            this.plugInOverview1.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.InverterWhite;
            this.plugInOverview1.Header.TabIndex = 0;
            this.plugInOverview1.Header.Text = "Overview";
            this.plugInOverview1.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.plugInOverview1.Header.UseVisualStyleBackColor = true;
            this.plugInOverview1.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.InternalPanel.Name = "InternalPanel";
            this.plugInOverview1.InternalPanel.Size = new System.Drawing.Size(335, 88);
            this.plugInOverview1.IsBusy = false;
            this.plugInOverview1.IsExpanded = true;
            this.plugInOverview1.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview1.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Name = "plugInOverview1";
            this.plugInOverview1.NoteText = "careSuiteLabel1";
            this.plugInOverview1.OverviewText = "careSuiteLabel1";
            this.plugInOverview1.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.InverterWhite;
            this.plugInOverview1.Size = new System.Drawing.Size(335, 123);
            this.plugInOverview1.TabIndex = 4;
            this.plugInOverview1.WarningVisible = true;

            this.panelPatterns.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panelPatterns.Location = new System.Drawing.Point(40, 157);
            this.panelPatterns.Margin = new System.Windows.Forms.Padding(0);
            this.panelPatterns.Name = "panelPatterns";
            this.panelPatterns.Size = new System.Drawing.Size(335, 130);
            this.panelPatterns.TabIndex = 5;
            this.panelPatterns.Controls.Add(this.patternTestControl);

                this.patternTestControl.Dock = System.Windows.Forms.DockStyle.Fill;
                this.patternTestControl.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
                this.patternTestControl.FormattingEnabled = true;
                this.patternTestControl.Location = new System.Drawing.Point(40, 141);
                this.patternTestControl.Margin = new System.Windows.Forms.Padding(0);
                this.patternTestControl.Name = "patternTestControl";
                this.patternTestControl.Size = new System.Drawing.Size(300, 147);
                this.patternTestControl.TabIndex = 4;
                this.patternTestControl.SelectedIndexChanged += this.SelectedIndexChanged;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BraretixDisplayTestView";
            this.Size = new System.Drawing.Size(427, 500);

            this.panel1.ResumeLayout(false);
            this.plugInOverview1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
