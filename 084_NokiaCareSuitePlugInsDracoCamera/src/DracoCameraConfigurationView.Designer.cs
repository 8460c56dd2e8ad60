using System;

namespace Nokia.CareSuite.PlugIns.DracoCameraConfiguration
{
    /// <summary>
    /// View for Draco.
    /// </summary>
    [Nokia.RD.PlugIn.Attributes.PlugIn]
    [Feature("Camera Configuration", typeof(Properties.Resources), "Feature_DisplayName", "Feature_Icon")]
    [FeatureImplementation("Draco")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public sealed partial class DracoCameraConfigurationView
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposes the plug-in.
        /// </summary>
        /// <param name="disposing">True if disposing, false otherwise.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.writeButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.plugInOverview1 = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.resultPictureBox = new System.Windows.Forms.PictureBox();
            this.resultPanel = new Nokia.CareSuite.UI.Controls.CareSuitePanel();
            this.resultMessageLabel = new System.Windows.Forms.Label();
            this.resultLabel = new System.Windows.Forms.Label();
            this.cameraPanel1 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.camera1NewDccVersionLabel = new System.Windows.Forms.Label();
            this.camera1OldDccVersionLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cameraPanel2 = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.camera2NewDccVersionLabel = new System.Windows.Forms.Label();
            this.camera2OldDccVersionLabel = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.careSuiteButtonPanel.SuspendLayout();
            this.plugInOverview1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultPictureBox)).BeginInit();
            this.resultPanel.SuspendLayout();
            this.cameraPanel1.SuspendLayout();
            this.cameraPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.resultPanel);
            this.panel1.Controls.Add(this.cameraPanel2);
            this.panel1.Controls.Add(this.cameraPanel1);
            this.panel1.Controls.Add(this.plugInOverview1);
            this.panel1.Size = new System.Drawing.Size(618, 396);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add(this.writeButton);
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 424);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(618, 55);
            // 
            // writeButton
            // 
            this.writeButton.BackColor = System.Drawing.Color.Transparent;
            this.writeButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.writeButton.ImageDocked = true;
            this.writeButton.Location = new System.Drawing.Point(514, 10);
            this.writeButton.Name = "writeButton";
            this.writeButton.Size = new System.Drawing.Size(94, 35);
            this.writeButton.TabIndex = 0;
            this.writeButton.Text = "Write";
            this.writeButton.UseVisualStyleBackColor = false;
            this.writeButton.Click += new System.EventHandler(this.HandleWriteButtonClick);
            // 
            // plugInOverview1
            // 
            this.plugInOverview1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.plugInOverview1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // plugInOverview1.Header
            // 
            this.plugInOverview1.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.Header.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview1.Header.Enabled = true;
            this.plugInOverview1.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.plugInOverview1.Header.Height = 35;
            this.plugInOverview1.Header.Image = null;
            this.plugInOverview1.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.plugInOverview1.Header.IsExpanded = true;
            this.plugInOverview1.Header.LineColor = System.Drawing.Color.Black;
            this.plugInOverview1.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview1.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Header.Name = "SectionHeader";
            this.plugInOverview1.Header.Size = new System.Drawing.Size(538, 35);
            this.plugInOverview1.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Main;
            this.plugInOverview1.Header.TabIndex = 0;
            this.plugInOverview1.Header.Text = "Overview";
            this.plugInOverview1.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.plugInOverview1.Header.UseVisualStyleBackColor = true;
            // 
            // plugInOverview1.InternalPanel
            // 
            this.plugInOverview1.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.InternalPanel.Name = "InternalPanel";
            this.plugInOverview1.InternalPanel.Size = new System.Drawing.Size(538, 61);
            this.plugInOverview1.IsBusy = false;
            this.plugInOverview1.IsExpanded = true;
            this.plugInOverview1.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview1.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Name = "plugInOverview1";
            this.plugInOverview1.NoteText = "";
            this.plugInOverview1.OverviewText = "This plug-in writes Dynamic Camera Configuration (DCC) files into the phone.";
            this.plugInOverview1.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Main;
            this.plugInOverview1.Size = new System.Drawing.Size(538, 96);
            this.plugInOverview1.TabIndex = 0;
            this.plugInOverview1.WarningVisible = false;
            // 
            // resultPictureBox
            // 
            this.resultPictureBox.ErrorImage = global::Nokia.CareSuite.PlugIns.DracoCameraConfiguration.Properties.Resources.BusyAnimation;
            this.resultPictureBox.Image = global::Nokia.CareSuite.PlugIns.DracoCameraConfiguration.Properties.Resources.BusyAnimation;
            this.resultPictureBox.Location = new System.Drawing.Point(17, 28);
            this.resultPictureBox.Name = "resultPictureBox";
            this.resultPictureBox.Size = new System.Drawing.Size(16, 16);
            this.resultPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.resultPictureBox.TabIndex = 1;
            this.resultPictureBox.TabStop = false;
            // 
            // resultPanel
            // 
            this.resultPanel.Controls.Add(this.resultMessageLabel);
            this.resultPanel.Controls.Add(this.resultLabel);
            this.resultPanel.Controls.Add(this.resultPictureBox);
            this.resultPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultPanel.Location = new System.Drawing.Point(40, 298);
            this.resultPanel.Name = "resultPanel";
            this.resultPanel.Size = new System.Drawing.Size(538, 68);
            this.resultPanel.TabIndex = 2;
            // 
            // resultMessageLabel
            // 
            this.resultMessageLabel.AutoSize = true;
            this.resultMessageLabel.Location = new System.Drawing.Point(39, 31);
            this.resultMessageLabel.Name = "resultMessageLabel";
            this.resultMessageLabel.Size = new System.Drawing.Size(93, 13);
            this.resultMessageLabel.TabIndex = 2;
            this.resultMessageLabel.Text = "No data available.";
            // 
            // resultLabel
            // 
            this.resultLabel.AutoSize = true;
            this.resultLabel.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            this.resultLabel.Location = new System.Drawing.Point(14, 9);
            this.resultLabel.Name = "resultLabel";
            this.resultLabel.Size = new System.Drawing.Size(53, 16);
            this.resultLabel.TabIndex = 0;
            this.resultLabel.Text = "Result";
            // 
            // cameraPanel1
            // 
            this.cameraPanel1.Controls.Add(this.label9);
            this.cameraPanel1.Controls.Add(this.camera1NewDccVersionLabel);
            this.cameraPanel1.Controls.Add(this.camera1OldDccVersionLabel);
            this.cameraPanel1.Controls.Add(this.label2);
            this.cameraPanel1.Controls.Add(this.label1);
            this.cameraPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.cameraPanel1.Location = new System.Drawing.Point(40, 126);
            this.cameraPanel1.Name = "cameraPanel1";
            this.cameraPanel1.Size = new System.Drawing.Size(538, 81);
            this.cameraPanel1.TabIndex = 3;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label9.Location = new System.Drawing.Point(14, 9);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(73, 16);
            this.label9.TabIndex = 4;
            this.label9.Text = "Camera 1";
            // 
            // camera1NewDccVersionLabel
            // 
            this.camera1NewDccVersionLabel.AutoSize = true;
            this.camera1NewDccVersionLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.camera1NewDccVersionLabel.Location = new System.Drawing.Point(155, 57);
            this.camera1NewDccVersionLabel.Name = "camera1NewDccVersionLabel";
            this.camera1NewDccVersionLabel.Size = new System.Drawing.Size(105, 15);
            this.camera1NewDccVersionLabel.TabIndex = 3;
            this.camera1NewDccVersionLabel.Text = "No data available.";
            // 
            // camera1OldDccVersionLabel
            // 
            this.camera1OldDccVersionLabel.AutoSize = true;
            this.camera1OldDccVersionLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.camera1OldDccVersionLabel.Location = new System.Drawing.Point(155, 35);
            this.camera1OldDccVersionLabel.Name = "camera1OldDccVersionLabel";
            this.camera1OldDccVersionLabel.Size = new System.Drawing.Size(105, 15);
            this.camera1OldDccVersionLabel.TabIndex = 2;
            this.camera1OldDccVersionLabel.Text = "No data available.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label2.Location = new System.Drawing.Point(14, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(108, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "New DCC version:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(14, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(127, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Current  DCC version:";
            // 
            // cameraPanel2
            // 
            this.cameraPanel2.Controls.Add(this.label10);
            this.cameraPanel2.Controls.Add(this.camera2NewDccVersionLabel);
            this.cameraPanel2.Controls.Add(this.camera2OldDccVersionLabel);
            this.cameraPanel2.Controls.Add(this.label7);
            this.cameraPanel2.Controls.Add(this.label8);
            this.cameraPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.cameraPanel2.Location = new System.Drawing.Point(40, 207);
            this.cameraPanel2.Name = "cameraPanel2";
            this.cameraPanel2.Size = new System.Drawing.Size(538, 91);
            this.cameraPanel2.TabIndex = 4;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label10.Location = new System.Drawing.Point(14, 11);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(73, 16);
            this.label10.TabIndex = 5;
            this.label10.Text = "Camera 2";
            // 
            // camera2NewDccVersionLabel
            // 
            this.camera2NewDccVersionLabel.AutoSize = true;
            this.camera2NewDccVersionLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.camera2NewDccVersionLabel.Location = new System.Drawing.Point(155, 57);
            this.camera2NewDccVersionLabel.Name = "camera2NewDccVersionLabel";
            this.camera2NewDccVersionLabel.Size = new System.Drawing.Size(105, 15);
            this.camera2NewDccVersionLabel.TabIndex = 3;
            this.camera2NewDccVersionLabel.Text = "No data available.";
            // 
            // camera2OldDccVersionLabel
            // 
            this.camera2OldDccVersionLabel.AutoSize = true;
            this.camera2OldDccVersionLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.camera2OldDccVersionLabel.Location = new System.Drawing.Point(155, 35);
            this.camera2OldDccVersionLabel.Name = "camera2OldDccVersionLabel";
            this.camera2OldDccVersionLabel.Size = new System.Drawing.Size(105, 15);
            this.camera2OldDccVersionLabel.TabIndex = 2;
            this.camera2OldDccVersionLabel.Text = "No data available.";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label7.Location = new System.Drawing.Point(14, 57);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(108, 15);
            this.label7.TabIndex = 1;
            this.label7.Text = "New DCC version:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            this.label8.Location = new System.Drawing.Point(14, 35);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(127, 15);
            this.label8.TabIndex = 0;
            this.label8.Text = "Current  DCC version:";
            // 
            // DracoCameraConfigurationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DracoCameraConfigurationView";
            this.Size = new System.Drawing.Size(618, 479);
            this.panel1.ResumeLayout(false);
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.plugInOverview1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.resultPictureBox)).EndInit();
            this.resultPanel.ResumeLayout(false);
            this.resultPanel.PerformLayout();
            this.cameraPanel1.ResumeLayout(false);
            this.cameraPanel1.PerformLayout();
            this.cameraPanel2.ResumeLayout(false);
            this.cameraPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        private UI.Controls.CareSuiteButton writeButton;
        private UI.Controls.PlugInOverview plugInOverview1;
        private System.Windows.Forms.PictureBox resultPictureBox;
        private UI.Controls.CareSuitePanel resultPanel;
        private System.Windows.Forms.Label resultMessageLabel;
        private System.Windows.Forms.Label resultLabel;
        private System.Windows.Forms.Panel cameraPanel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel cameraPanel2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label camera2NewDccVersionLabel;
        private System.Windows.Forms.Label camera2OldDccVersionLabel;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label camera1NewDccVersionLabel;
        private System.Windows.Forms.Label camera1OldDccVersionLabel;
        private System.Windows.Forms.Label label10;
    }
}
