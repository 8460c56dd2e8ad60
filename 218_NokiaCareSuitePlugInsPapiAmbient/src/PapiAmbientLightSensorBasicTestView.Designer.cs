using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.Controls;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Buttons;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest
{
    partial class PapiAmbientLightSensorBasicTestView
    {
        private IContainer components = null;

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
            this.plugInOverview = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.sensorTestPanel = new System.Windows.Forms.Panel();
            this.ambientLightSensorTestControl = new Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.Controls.BasicSensorTestControl();
            this.applyButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.readLuminanceButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.panel1.SuspendLayout();
            this.careSuiteButtonPanel.SuspendLayout();
            this.plugInOverview.SuspendLayout();
            this.sensorTestPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.sensorTestPanel);
            this.panel1.Controls.Add(this.plugInOverview);
            this.panel1.Size = new System.Drawing.Size(414, 360);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add(this.readLuminanceButton);
            this.careSuiteButtonPanel.Controls.Add(this.applyButton);
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 388);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(414, 55);
            // 
            // plugInOverview
            // 
            this.plugInOverview.AutoSize = true;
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
            this.plugInOverview.Header.IsExpanded = true;
            this.plugInOverview.Header.LineColor = System.Drawing.Color.Black;
            this.plugInOverview.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.Header.Name = "SectionHeader";
            this.plugInOverview.Header.Size = new System.Drawing.Size(334, 35);
            this.plugInOverview.Header.Style = default(HeaderSectionStyle);
            this.plugInOverview.Header.TabIndex = 0;
            this.plugInOverview.Header.Text = "Overview";
            this.plugInOverview.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.plugInOverview.Header.UseVisualStyleBackColor = true;
            this.plugInOverview.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.InternalPanel.Name = "InternalPanel";
            this.plugInOverview.IsBusy = false;
            this.plugInOverview.IsExpanded = true;
            this.plugInOverview.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.Name = "plugInOverview";
            this.plugInOverview.NoteText = "Suggested product mode for ambient light sensor test is 'Test' or 'Local'.";
            this.plugInOverview.OverviewText = "Ambient Light Sensor test.";
            this.plugInOverview.SectionStyle = default(HeaderSectionStyle);
            this.plugInOverview.Size = new System.Drawing.Size(334, 122);
            this.plugInOverview.TabIndex = 0;
            this.plugInOverview.WarningVisible = true;
            // 
            // sensorTestPanel
            // 
            this.sensorTestPanel.Controls.Add(this.ambientLightSensorTestControl);
            this.sensorTestPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sensorTestPanel.Location = new System.Drawing.Point(40, 152);
            this.sensorTestPanel.Name = "sensorTestPanel";
            this.sensorTestPanel.Size = new System.Drawing.Size(334, 178);
            this.sensorTestPanel.TabIndex = 1;
            // 
            // ambientLightSensorTestControl
            // 
            this.ambientLightSensorTestControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ambientLightSensorTestControl.Location = new System.Drawing.Point(0, 0);
            this.ambientLightSensorTestControl.Luminance = 0;
            this.ambientLightSensorTestControl.MaximumSize = new System.Drawing.Size(305, 173);
            this.ambientLightSensorTestControl.MinimumSize = new System.Drawing.Size(305, 173);
            this.ambientLightSensorTestControl.Mode = Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.Controls.AmbientLightSensorMode.AlwaysOn;
            this.ambientLightSensorTestControl.Name = "ambientLightSensorTestControl";
            this.ambientLightSensorTestControl.Size = new System.Drawing.Size(305, 173);
            this.ambientLightSensorTestControl.TabIndex = 0;
            // 
            // applyButton
            // 
            this.applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.applyButton.BackColor = System.Drawing.Color.Transparent;
            this.applyButton.Location = new System.Drawing.Point(307, 7);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(94, 35);
            this.applyButton.TabIndex = 2;
            this.applyButton.Text = "Apply";
            this.applyButton.UseVisualStyleBackColor = false;
            this.applyButton.Click += new System.EventHandler(this.HandleApplyButtonClick);
            // 
            // readLuminanceButton
            // 
            this.readLuminanceButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.readLuminanceButton.BackColor = System.Drawing.Color.Transparent;
            this.readLuminanceButton.Location = new System.Drawing.Point(207, 7);
            this.readLuminanceButton.Name = "readLuminanceButton";
            this.readLuminanceButton.Size = new System.Drawing.Size(94, 35);
            this.readLuminanceButton.TabIndex = 1;
            this.readLuminanceButton.Text = "Read";
            this.readLuminanceButton.UseVisualStyleBackColor = false;
            this.readLuminanceButton.Click += new System.EventHandler(this.HandleReadButtonClick);
            // 
            // PapiAmbientLightSensorBasicTestView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PapiAmbientLightSensorBasicTestView";
            this.Size = new System.Drawing.Size(414, 443);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.plugInOverview.ResumeLayout(false);
            this.plugInOverview.PerformLayout();
            this.sensorTestPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private PlugInOverview plugInOverview;
        private Panel sensorTestPanel;
        private CareSuiteButton readLuminanceButton;
        private BasicSensorTestControl ambientLightSensorTestControl;
        private CareSuiteButton applyButton;
    }
}
