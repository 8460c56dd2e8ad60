namespace Nokia.CareSuite.PlugIns.QuattroProximitySensorCalibration
{
    partial class QuattroProximitySensorCalibrationView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Nokia.CareSuite.UI.Controls.PlugInOverview plugInOverview1;
        private System.Windows.Forms.Label nearToFarLabel;
        private System.Windows.Forms.Label labelNearToFar;
        private System.Windows.Forms.Label farToNearLabel;
        private System.Windows.Forms.Label labelFarToNear;
        private System.Windows.Forms.Button calibrateButton;
        private System.Windows.Forms.Label measureCrosstalkLabel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBoxCalibrationData;
        private System.Windows.Forms.Button measureButton;
        private System.Windows.Forms.Label calibrationCrosstalkLabel;
        private System.Windows.Forms.Label labelCrosstalk;
        private System.Windows.Forms.GroupBox groupBox2;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.plugInOverview1 = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.nearToFarLabel = new System.Windows.Forms.Label();
            this.labelNearToFar = new System.Windows.Forms.Label();
            this.farToNearLabel = new System.Windows.Forms.Label();
            this.labelFarToNear = new System.Windows.Forms.Label();
            this.calibrateButton = new System.Windows.Forms.Button();
            this.measureCrosstalkLabel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBoxCalibrationData = new System.Windows.Forms.GroupBox();
            this.calibrationCrosstalkLabel = new System.Windows.Forms.Label();
            this.labelCrosstalk = new System.Windows.Forms.Label();
            this.measureButton = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel1.SuspendLayout();
            this.careSuiteButtonPanel.SuspendLayout();
            this.plugInOverview1.SuspendLayout();
            this.groupBoxCalibrationData.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBoxCalibrationData);
            this.panel1.Controls.Add(this.plugInOverview1);
            this.panel1.Size = new System.Drawing.Size(513, 575);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add(this.measureButton);
            this.careSuiteButtonPanel.Controls.Add(this.calibrateButton);
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 603);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(513, 49);
            // 
            // plugInOverview1
            // 
            this.plugInOverview1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.plugInOverview1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.plugInOverview1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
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
            this.plugInOverview1.Header.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.plugInOverview1.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview1.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Header.Name = "SectionHeader";
            this.plugInOverview1.Header.Size = new System.Drawing.Size(406, 35);
            this.plugInOverview1.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.RoundTop;
            this.plugInOverview1.Header.TabIndex = 0;
            this.plugInOverview1.Header.Text = "Overview";
            this.plugInOverview1.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.plugInOverview1.Header.UseVisualStyleBackColor = true;
            // 
            // 
            // 
            this.plugInOverview1.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.InternalPanel.Name = "InternalPanel";
            this.plugInOverview1.InternalPanel.Size = new System.Drawing.Size(406, 74);
            this.plugInOverview1.IsBusy = false;
            this.plugInOverview1.IsExpanded = true;
            this.plugInOverview1.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview1.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Name = "plugInOverview1";
            this.plugInOverview1.NoteText = "careSuiteLabel1";
            this.plugInOverview1.OverviewText = "careSuiteLabel1";
            this.plugInOverview1.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.RoundTop;
            this.plugInOverview1.Size = new System.Drawing.Size(406, 109);
            this.plugInOverview1.TabIndex = 3;
            this.plugInOverview1.WarningVisible = true;
            // 
            // nearToFarLabel
            // 
            this.nearToFarLabel.AutoSize = true;
            this.nearToFarLabel.Location = new System.Drawing.Point(126, 26);
            this.nearToFarLabel.Name = "nearToFarLabel";
            this.nearToFarLabel.Size = new System.Drawing.Size(10, 13);
            this.nearToFarLabel.TabIndex = 8;
            this.nearToFarLabel.Text = "-";
            // 
            // labelNearToFar
            // 
            this.labelNearToFar.AutoSize = true;
            this.labelNearToFar.Location = new System.Drawing.Point(11, 26);
            this.labelNearToFar.Name = "labelNearToFar";
            this.labelNearToFar.Size = new System.Drawing.Size(63, 13);
            this.labelNearToFar.TabIndex = 7;
            this.labelNearToFar.Text = "Near to Far:";
            // 
            // farToNearLabel
            // 
            this.farToNearLabel.AutoSize = true;
            this.farToNearLabel.Location = new System.Drawing.Point(126, 56);
            this.farToNearLabel.Name = "farToNearLabel";
            this.farToNearLabel.Size = new System.Drawing.Size(10, 13);
            this.farToNearLabel.TabIndex = 10;
            this.farToNearLabel.Text = "-";
            // 
            // labelFarToNear
            // 
            this.labelFarToNear.AutoSize = true;
            this.labelFarToNear.Location = new System.Drawing.Point(11, 56);
            this.labelFarToNear.Name = "labelFarToNear";
            this.labelFarToNear.Size = new System.Drawing.Size(63, 13);
            this.labelFarToNear.TabIndex = 9;
            this.labelFarToNear.Text = "Far to Near:";
            // 
            // calibrateButton
            // 
            this.calibrateButton.Location = new System.Drawing.Point(371, 13);
            this.calibrateButton.Name = "calibrateButton";
            this.calibrateButton.Size = new System.Drawing.Size(75, 23);
            this.calibrateButton.TabIndex = 19;
            this.calibrateButton.Text = "Calibrate";
            this.calibrateButton.UseVisualStyleBackColor = true;
            this.calibrateButton.Click += new System.EventHandler(this.OnCalibrateButtonClick);
            // 
            // measureCrosstalkLabel
            // 
            this.measureCrosstalkLabel.AutoSize = true;
            this.measureCrosstalkLabel.Location = new System.Drawing.Point(121, 35);
            this.measureCrosstalkLabel.Name = "measureCrosstalkLabel";
            this.measureCrosstalkLabel.Size = new System.Drawing.Size(10, 13);
            this.measureCrosstalkLabel.TabIndex = 21;
            this.measureCrosstalkLabel.Text = "-";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 35);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 13);
            this.label4.TabIndex = 20;
            this.label4.Text = "CrossTalk:";
            // 
            // groupBoxCalibrationData
            // 
            this.groupBoxCalibrationData.Controls.Add(this.calibrationCrosstalkLabel);
            this.groupBoxCalibrationData.Controls.Add(this.labelCrosstalk);
            this.groupBoxCalibrationData.Controls.Add(this.labelNearToFar);
            this.groupBoxCalibrationData.Controls.Add(this.nearToFarLabel);
            this.groupBoxCalibrationData.Controls.Add(this.labelFarToNear);
            this.groupBoxCalibrationData.Controls.Add(this.farToNearLabel);
            this.groupBoxCalibrationData.Location = new System.Drawing.Point(40, 233);
            this.groupBoxCalibrationData.Name = "groupBoxCalibrationData";
            this.groupBoxCalibrationData.Size = new System.Drawing.Size(406, 93);
            this.groupBoxCalibrationData.TabIndex = 24;
            this.groupBoxCalibrationData.TabStop = false;
            this.groupBoxCalibrationData.Text = "Calibration data";
            this.groupBoxCalibrationData.Visible = false;
            // 
            // calibrationCrosstalkLabel
            // 
            this.calibrationCrosstalkLabel.AutoSize = true;
            this.calibrationCrosstalkLabel.Location = new System.Drawing.Point(338, 26);
            this.calibrationCrosstalkLabel.Name = "calibrationCrosstalkLabel";
            this.calibrationCrosstalkLabel.Size = new System.Drawing.Size(10, 13);
            this.calibrationCrosstalkLabel.TabIndex = 20;
            this.calibrationCrosstalkLabel.Text = "-";
            // 
            // labelCrosstalk
            // 
            this.labelCrosstalk.AutoSize = true;
            this.labelCrosstalk.Location = new System.Drawing.Point(223, 26);
            this.labelCrosstalk.Name = "labelCrosstalk";
            this.labelCrosstalk.Size = new System.Drawing.Size(53, 13);
            this.labelCrosstalk.TabIndex = 19;
            this.labelCrosstalk.Text = "Crosstalk:";
            // 
            // measureButton
            // 
            this.measureButton.Location = new System.Drawing.Point(270, 13);
            this.measureButton.Name = "measureButton";
            this.measureButton.Size = new System.Drawing.Size(75, 23);
            this.measureButton.TabIndex = 25;
            this.measureButton.Text = "Measure";
            this.measureButton.UseVisualStyleBackColor = true;
            this.measureButton.Click += new System.EventHandler(this.OnMeasureButtonClick);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.measureCrosstalkLabel);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new System.Drawing.Point(40, 156);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(406, 71);
            this.groupBox2.TabIndex = 26;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Crosstalk Measurement";
            // 
            // QuattroProximitySensorCalibrationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "QuattroProximitySensorCalibrationView";
            this.Size = new System.Drawing.Size(513, 652);
            this.panel1.ResumeLayout(false);
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.plugInOverview1.ResumeLayout(false);
            this.groupBoxCalibrationData.ResumeLayout(false);
            this.groupBoxCalibrationData.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
