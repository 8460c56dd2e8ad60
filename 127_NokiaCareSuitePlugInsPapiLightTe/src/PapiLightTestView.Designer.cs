using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Buttons;
using Nokia.CareSuite.UI.Controls.Plugin;

namespace Nokia.CareSuite.PlugIns.PapiLightTest
{
    partial class PapiLightTestView
    {
        /// <summary>
        /// Required designer variable
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Nokia.CareSuite.UI.Controls.PlugInOverview plugInOverview;

        private Nokia.CareSuite.PlugIns.PapiLightTest.Controls.LightTestControl lightTestControl;

        private CareSuiteButton applyButton;

        /// <summary>
        /// Standard Dispose method
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.plugInOverview = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.lightTestControl = new Nokia.CareSuite.PlugIns.PapiLightTest.Controls.LightTestControl();
            this.applyButton = new CareSuiteButton();
            this.panel1.SuspendLayout();
            this.careSuiteButtonPanel.SuspendLayout();
            this.plugInOverview.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lightTestControl);
            this.panel1.Controls.Add(this.plugInOverview);
            this.panel1.Size = new System.Drawing.Size(618, 335);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add(this.applyButton);
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 363);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(618, 55);
            // 
            // plugInOverview
            // 
            this.plugInOverview.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.plugInOverview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.Header.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview.Header.Enabled = true;
            this.plugInOverview.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.plugInOverview.Header.Height = 35;
            this.plugInOverview.Header.Image = null;
            this.plugInOverview.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.plugInOverview.Header.IsExpanded = true;
            this.plugInOverview.Header.LineColor = System.Drawing.Color.Black;
            this.plugInOverview.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.Header.Name = "SectionHeader";
            this.plugInOverview.Header.Size = new System.Drawing.Size(538, 35);
            this.plugInOverview.Header.Style = HeaderSectionStyle.Section;
            this.plugInOverview.Header.TabIndex = 0;
            this.plugInOverview.Header.Text = @"Overview";
            this.plugInOverview.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.plugInOverview.Header.UseVisualStyleBackColor = true;
            this.plugInOverview.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.InternalPanel.Name = "InternalPanel";
            this.plugInOverview.InternalPanel.Size = new System.Drawing.Size(538, 78);
            this.plugInOverview.IsBusy = false;
            this.plugInOverview.IsExpanded = true;
            this.plugInOverview.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.Name = "plugInOverview";
            this.plugInOverview.NoteText = "Suggested device mode for display test is 'Test' (not all test will work in othe" +
                "r modes).";
            this.plugInOverview.OverviewText = "The display test allows to test phone display functionality.";
            this.plugInOverview.SectionStyle = HeaderSectionStyle.Section;
            this.plugInOverview.Size = new System.Drawing.Size(538, 113);
            this.plugInOverview.TabIndex = 1;
            this.plugInOverview.WarningVisible = true;
            // 
            // lightTestControl
            // 
            this.lightTestControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.lightTestControl.Location = new System.Drawing.Point(40, 143);
            this.lightTestControl.MaximumSize = new System.Drawing.Size(352, 192);
            this.lightTestControl.MinimumSize = new System.Drawing.Size(352, 192);
            this.lightTestControl.Name = "lightTestControl";
            this.lightTestControl.Size = new System.Drawing.Size(352, 192);
            this.lightTestControl.State = Nokia.CareSuite.PlugIns.PapiLightTest.Controls.State.On;
            this.lightTestControl.TabIndex = 2;
            // 
            // applyButton
            // 
            this.applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.applyButton.BackColor = System.Drawing.Color.Transparent;
            this.applyButton.ImageDocked = true;
            this.applyButton.Location = new System.Drawing.Point(511, 13);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(94, 35);
            this.applyButton.TabIndex = 4;
            this.applyButton.Text = "&Apply";
            this.applyButton.UseVisualStyleBackColor = false;
            this.applyButton.Click += new System.EventHandler(this.ApplyButtonClick);
            // 
            // PapiLightTestView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PapiLightTestView";
            this.Size = new System.Drawing.Size(618, 418);
            this.panel1.ResumeLayout(false);
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.plugInOverview.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
