namespace Nokia.CareSuite.PlugIns.ChiProximitySensorCalibration
{
    partial class ChiProximitySensorCalibrationView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.label1 = new System.Windows.Forms.Label();
            this.sensorManufacturerLabel = new System.Windows.Forms.Label();
            this.sensorModelLabel = new System.Windows.Forms.Label();
            this.nearToFarLabel = new System.Windows.Forms.Label();
            this.labelNearToFar = new System.Windows.Forms.Label();
            this.farToNearLabel = new System.Windows.Forms.Label();
            this.labelFarToNear = new System.Windows.Forms.Label();
            this.pulseCountLabel = new System.Windows.Forms.Label();
            this.labelPulseCount = new System.Windows.Forms.Label();
            this.ledDriveStrengthLabel = new System.Windows.Forms.Label();
            this.labelLedDriveStrength = new System.Windows.Forms.Label();
            this.marginToCrosstalkLabel = new System.Windows.Forms.Label();
            this.labelMarginToCrosstalk = new System.Windows.Forms.Label();
            this.thresholdHysteresisLabel = new System.Windows.Forms.Label();
            this.labelThresholdHysteresis = new System.Windows.Forms.Label();
            this.calibrateButton = new System.Windows.Forms.Button();
            this.measureCrosstalkLabel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBoxCalibrationData = new System.Windows.Forms.GroupBox();
            this.labelPulseFrequencyValue = new System.Windows.Forms.Label();
            this.labelLedCurrentValue = new System.Windows.Forms.Label();
            this.labelDutyCycleValue = new System.Windows.Forms.Label();
            this.labelPulseFrequency = new System.Windows.Forms.Label();
            this.labelGainCoefficientValue = new System.Windows.Forms.Label();
            this.labelGainCoefficient = new System.Windows.Forms.Label();
            this.labelLedCurrent = new System.Windows.Forms.Label();
            this.labelDutyCycle = new System.Windows.Forms.Label();
            this.calibrationCrosstalkLabel = new System.Windows.Forms.Label();
            this.labelCrosstalk = new System.Windows.Forms.Label();
            this.measureButton = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel1.SuspendLayout();
            this.careSuiteButtonPanel.SuspendLayout();
            this.plugInOverview1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxCalibrationData.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBoxCalibrationData);
            this.panel1.Controls.Add(this.plugInOverview1);
            this.panel1.Controls.Add(this.groupBox1);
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
            this.plugInOverview1.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Header;
            this.plugInOverview1.Header.TabIndex = 0;
            this.plugInOverview1.Header.Text = "Overview";
            this.plugInOverview1.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.plugInOverview1.Header.UseVisualStyleBackColor = true;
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
            this.plugInOverview1.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Header;
            this.plugInOverview1.Size = new System.Drawing.Size(406, 109);
            this.plugInOverview1.TabIndex = 3;
            this.plugInOverview1.WarningVisible = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Sensor";
            // 
            // sensorManufacturerLabel
            // 
            this.sensorManufacturerLabel.AutoSize = true;
            this.sensorManufacturerLabel.Location = new System.Drawing.Point(121, 30);
            this.sensorManufacturerLabel.Name = "sensorManufacturerLabel";
            this.sensorManufacturerLabel.Size = new System.Drawing.Size(10, 13);
            this.sensorManufacturerLabel.TabIndex = 5;
            this.sensorManufacturerLabel.Text = "-";
            // 
            // sensorModelLabel
            // 
            this.sensorModelLabel.AutoSize = true;
            this.sensorModelLabel.Location = new System.Drawing.Point(121, 57);
            this.sensorModelLabel.Name = "sensorModelLabel";
            this.sensorModelLabel.Size = new System.Drawing.Size(10, 13);
            this.sensorModelLabel.TabIndex = 6;
            this.sensorModelLabel.Text = "-";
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
            // pulseCountLabel
            // 
            this.pulseCountLabel.AutoSize = true;
            this.pulseCountLabel.Location = new System.Drawing.Point(126, 86);
            this.pulseCountLabel.Name = "pulseCountLabel";
            this.pulseCountLabel.Size = new System.Drawing.Size(10, 13);
            this.pulseCountLabel.TabIndex = 12;
            this.pulseCountLabel.Text = "-";
            // 
            // labelPulseCount
            // 
            this.labelPulseCount.AutoSize = true;
            this.labelPulseCount.Location = new System.Drawing.Point(11, 86);
            this.labelPulseCount.Name = "labelPulseCount";
            this.labelPulseCount.Size = new System.Drawing.Size(66, 13);
            this.labelPulseCount.TabIndex = 11;
            this.labelPulseCount.Text = "Pulse count:";
            // 
            // ledDriveStrengthLabel
            // 
            this.ledDriveStrengthLabel.AutoSize = true;
            this.ledDriveStrengthLabel.Location = new System.Drawing.Point(336, 56);
            this.ledDriveStrengthLabel.Name = "ledDriveStrengthLabel";
            this.ledDriveStrengthLabel.Size = new System.Drawing.Size(10, 13);
            this.ledDriveStrengthLabel.TabIndex = 14;
            this.ledDriveStrengthLabel.Text = "-";
            // 
            // labelLedDriveStrength
            // 
            this.labelLedDriveStrength.AutoSize = true;
            this.labelLedDriveStrength.Location = new System.Drawing.Point(223, 56);
            this.labelLedDriveStrength.Name = "labelLedDriveStrength";
            this.labelLedDriveStrength.Size = new System.Drawing.Size(98, 13);
            this.labelLedDriveStrength.TabIndex = 13;
            this.labelLedDriveStrength.Text = "LED drive strength:";
            // 
            // marginToCrosstalkLabel
            // 
            this.marginToCrosstalkLabel.AutoSize = true;
            this.marginToCrosstalkLabel.Location = new System.Drawing.Point(126, 116);
            this.marginToCrosstalkLabel.Name = "marginToCrosstalkLabel";
            this.marginToCrosstalkLabel.Size = new System.Drawing.Size(10, 13);
            this.marginToCrosstalkLabel.TabIndex = 16;
            this.marginToCrosstalkLabel.Text = "-";
            // 
            // labelMarginToCrosstalk
            // 
            this.labelMarginToCrosstalk.AutoSize = true;
            this.labelMarginToCrosstalk.Location = new System.Drawing.Point(11, 116);
            this.labelMarginToCrosstalk.Name = "labelMarginToCrosstalk";
            this.labelMarginToCrosstalk.Size = new System.Drawing.Size(100, 13);
            this.labelMarginToCrosstalk.TabIndex = 15;
            this.labelMarginToCrosstalk.Text = "Margin to Crosstalk:";
            // 
            // thresholdHysteresisLabel
            // 
            this.thresholdHysteresisLabel.AutoSize = true;
            this.thresholdHysteresisLabel.Location = new System.Drawing.Point(126, 146);
            this.thresholdHysteresisLabel.Name = "thresholdHysteresisLabel";
            this.thresholdHysteresisLabel.Size = new System.Drawing.Size(10, 13);
            this.thresholdHysteresisLabel.TabIndex = 18;
            this.thresholdHysteresisLabel.Text = "-";
            // 
            // labelThresholdHysteresis
            // 
            this.labelThresholdHysteresis.AutoSize = true;
            this.labelThresholdHysteresis.Location = new System.Drawing.Point(11, 146);
            this.labelThresholdHysteresis.Name = "labelThresholdHysteresis";
            this.labelThresholdHysteresis.Size = new System.Drawing.Size(108, 13);
            this.labelThresholdHysteresis.TabIndex = 17;
            this.labelThresholdHysteresis.Text = "Threshold Hysteresis:";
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
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.sensorManufacturerLabel);
            this.groupBox1.Controls.Add(this.sensorModelLabel);
            this.groupBox1.Location = new System.Drawing.Point(40, 142);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(406, 92);
            this.groupBox1.TabIndex = 22;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Information";
            // 
            // groupBoxCalibrationData
            // 
            this.groupBoxCalibrationData.Controls.Add(this.labelPulseFrequencyValue);
            this.groupBoxCalibrationData.Controls.Add(this.labelLedCurrentValue);
            this.groupBoxCalibrationData.Controls.Add(this.labelDutyCycleValue);
            this.groupBoxCalibrationData.Controls.Add(this.labelPulseFrequency);
            this.groupBoxCalibrationData.Controls.Add(this.labelGainCoefficientValue);
            this.groupBoxCalibrationData.Controls.Add(this.labelGainCoefficient);
            this.groupBoxCalibrationData.Controls.Add(this.labelLedCurrent);
            this.groupBoxCalibrationData.Controls.Add(this.labelDutyCycle);
            this.groupBoxCalibrationData.Controls.Add(this.calibrationCrosstalkLabel);
            this.groupBoxCalibrationData.Controls.Add(this.labelCrosstalk);
            this.groupBoxCalibrationData.Controls.Add(this.labelNearToFar);
            this.groupBoxCalibrationData.Controls.Add(this.nearToFarLabel);
            this.groupBoxCalibrationData.Controls.Add(this.labelFarToNear);
            this.groupBoxCalibrationData.Controls.Add(this.farToNearLabel);
            this.groupBoxCalibrationData.Controls.Add(this.labelPulseCount);
            this.groupBoxCalibrationData.Controls.Add(this.thresholdHysteresisLabel);
            this.groupBoxCalibrationData.Controls.Add(this.pulseCountLabel);
            this.groupBoxCalibrationData.Controls.Add(this.labelThresholdHysteresis);
            this.groupBoxCalibrationData.Controls.Add(this.labelLedDriveStrength);
            this.groupBoxCalibrationData.Controls.Add(this.marginToCrosstalkLabel);
            this.groupBoxCalibrationData.Controls.Add(this.ledDriveStrengthLabel);
            this.groupBoxCalibrationData.Controls.Add(this.labelMarginToCrosstalk);
            this.groupBoxCalibrationData.Location = new System.Drawing.Point(40, 317);
            this.groupBoxCalibrationData.Name = "groupBoxCalibrationData";
            this.groupBoxCalibrationData.Size = new System.Drawing.Size(406, 184);
            this.groupBoxCalibrationData.TabIndex = 24;
            this.groupBoxCalibrationData.TabStop = false;
            this.groupBoxCalibrationData.Text = "Calibration data";
            this.groupBoxCalibrationData.Visible = false;
            // 
            // labelPulseFrequencyValue
            // 
            this.labelPulseFrequencyValue.AutoSize = true;
            this.labelPulseFrequencyValue.Location = new System.Drawing.Point(338, 56);
            this.labelPulseFrequencyValue.Name = "labelPulseFrequencyValue";
            this.labelPulseFrequencyValue.Size = new System.Drawing.Size(10, 13);
            this.labelPulseFrequencyValue.TabIndex = 28;
            this.labelPulseFrequencyValue.Text = "-";
            // 
            // labelLedCurrentValue
            // 
            this.labelLedCurrentValue.AutoSize = true;
            this.labelLedCurrentValue.Location = new System.Drawing.Point(338, 116);
            this.labelLedCurrentValue.Name = "labelLedCurrentValue";
            this.labelLedCurrentValue.Size = new System.Drawing.Size(10, 13);
            this.labelLedCurrentValue.TabIndex = 27;
            this.labelLedCurrentValue.Text = "-";
            // 
            // labelDutyCycleValue
            // 
            this.labelDutyCycleValue.AutoSize = true;
            this.labelDutyCycleValue.Location = new System.Drawing.Point(338, 86);
            this.labelDutyCycleValue.Name = "labelDutyCycleValue";
            this.labelDutyCycleValue.Size = new System.Drawing.Size(10, 13);
            this.labelDutyCycleValue.TabIndex = 26;
            this.labelDutyCycleValue.Text = "-";
            // 
            // labelPulseFrequency
            // 
            this.labelPulseFrequency.AutoSize = true;
            this.labelPulseFrequency.Location = new System.Drawing.Point(221, 56);
            this.labelPulseFrequency.Name = "labelPulseFrequency";
            this.labelPulseFrequency.Size = new System.Drawing.Size(109, 13);
            this.labelPulseFrequency.TabIndex = 25;
            this.labelPulseFrequency.Text = "LED pulse frequency:";
            // 
            // labelGainCoefficientValue
            // 
            this.labelGainCoefficientValue.AutoSize = true;
            this.labelGainCoefficientValue.Location = new System.Drawing.Point(338, 26);
            this.labelGainCoefficientValue.Name = "labelGainCoefficientValue";
            this.labelGainCoefficientValue.Size = new System.Drawing.Size(10, 13);
            this.labelGainCoefficientValue.TabIndex = 24;
            this.labelGainCoefficientValue.Text = "-";
            // 
            // labelGainCoefficient
            // 
            this.labelGainCoefficient.AutoSize = true;
            this.labelGainCoefficient.Location = new System.Drawing.Point(221, 26);
            this.labelGainCoefficient.Name = "labelGainCoefficient";
            this.labelGainCoefficient.Size = new System.Drawing.Size(84, 13);
            this.labelGainCoefficient.TabIndex = 23;
            this.labelGainCoefficient.Text = "Gain coefficient:";
            // 
            // labelLedCurrent
            // 
            this.labelLedCurrent.AutoSize = true;
            this.labelLedCurrent.Location = new System.Drawing.Point(221, 116);
            this.labelLedCurrent.Name = "labelLedCurrent";
            this.labelLedCurrent.Size = new System.Drawing.Size(67, 13);
            this.labelLedCurrent.TabIndex = 22;
            this.labelLedCurrent.Text = "LED current:";
            // 
            // labelDutyCycle
            // 
            this.labelDutyCycle.AutoSize = true;
            this.labelDutyCycle.Location = new System.Drawing.Point(221, 86);
            this.labelDutyCycle.Name = "labelDutyCycle";
            this.labelDutyCycle.Size = new System.Drawing.Size(82, 13);
            this.labelDutyCycle.TabIndex = 21;
            this.labelDutyCycle.Text = "LED duty cycle:";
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
            this.groupBox2.Location = new System.Drawing.Point(40, 240);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(406, 71);
            this.groupBox2.TabIndex = 26;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Crosstalk Measurement";
            // 
            // ChiProximitySensorCalibrationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ChiProximitySensorCalibrationView";
            this.Size = new System.Drawing.Size(513, 652);
            this.panel1.ResumeLayout(false);
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.plugInOverview1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxCalibrationData.ResumeLayout(false);
            this.groupBoxCalibrationData.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        private Nokia.CareSuite.UI.Controls.PlugInOverview plugInOverview1;
        private System.Windows.Forms.Label sensorModelLabel;
        private System.Windows.Forms.Label sensorManufacturerLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label nearToFarLabel;
        private System.Windows.Forms.Label labelNearToFar;
        private System.Windows.Forms.Label farToNearLabel;
        private System.Windows.Forms.Label labelFarToNear;
        private System.Windows.Forms.Label thresholdHysteresisLabel;
        private System.Windows.Forms.Label labelThresholdHysteresis;
        private System.Windows.Forms.Label marginToCrosstalkLabel;
        private System.Windows.Forms.Label labelMarginToCrosstalk;
        private System.Windows.Forms.Label ledDriveStrengthLabel;
        private System.Windows.Forms.Label labelLedDriveStrength;
        private System.Windows.Forms.Label pulseCountLabel;
        private System.Windows.Forms.Label labelPulseCount;
        private System.Windows.Forms.Button calibrateButton;
        private System.Windows.Forms.Label measureCrosstalkLabel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBoxCalibrationData;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button measureButton;
        private System.Windows.Forms.Label calibrationCrosstalkLabel;
        private System.Windows.Forms.Label labelCrosstalk;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label labelPulseFrequencyValue;
        private System.Windows.Forms.Label labelLedCurrentValue;
        private System.Windows.Forms.Label labelDutyCycleValue;
        private System.Windows.Forms.Label labelPulseFrequency;
        private System.Windows.Forms.Label labelGainCoefficientValue;
        private System.Windows.Forms.Label labelGainCoefficient;
        private System.Windows.Forms.Label labelLedCurrent;
        private System.Windows.Forms.Label labelDutyCycle;

        #endregion
    }
}
