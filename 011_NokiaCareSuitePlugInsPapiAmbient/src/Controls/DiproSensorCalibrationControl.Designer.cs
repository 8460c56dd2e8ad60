using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Controls
{
    partial class DiproSensorCalibrationControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.RadioButton defaultCalibrationRadioButton;
        private System.Windows.Forms.RadioButton calibrateManuallyRadioButton;
        private System.Windows.Forms.Label calibrationLabel;
        private System.Windows.Forms.Label referenceLevelLabel;
        private System.Windows.Forms.Label referenceLevelValueLabel;
        private System.Windows.Forms.Label coefficientLabel;
        private System.Windows.Forms.Label defaultCoefficientLabel;
        private System.Windows.Forms.Label minimumCoefficientLabel;
        private System.Windows.Forms.Label maximumCoefficientLabel;
        private System.Windows.Forms.Label sensorValuesLabel;
        private System.Windows.Forms.Label defaultReferenceLevelLabel;
        private System.Windows.Forms.Label coefficientValueLabel;
        private System.Windows.Forms.Label luminanceLabel;
        private CareSuiteNumericUpDown coefficientValueNumeric;
        private CareSuiteNumericUpDown coefficientMinimumNumeric;
        private CareSuiteNumericUpDown coefficientMaximumNumeric;
        private CareSuiteNumericUpDown referenceLevelNumeric;
        private CareSuiteNumericUpDown defaultReferenceLevelNumeric;
        private CareSuiteNumericUpDown defaultCoefficientNumeric;
        private CareSuiteNumericUpDown luminanceNumeric;
        private PictureBox coefficientPictureBox;
        #region Component Designer generated code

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.defaultCalibrationRadioButton = new System.Windows.Forms.RadioButton();
            this.calibrateManuallyRadioButton = new System.Windows.Forms.RadioButton();
            this.calibrationLabel = new System.Windows.Forms.Label();
            this.referenceLevelLabel = new System.Windows.Forms.Label();
            this.referenceLevelValueLabel = new System.Windows.Forms.Label();
            this.coefficientLabel = new System.Windows.Forms.Label();
            this.defaultCoefficientLabel = new System.Windows.Forms.Label();
            this.minimumCoefficientLabel = new System.Windows.Forms.Label();
            this.maximumCoefficientLabel = new System.Windows.Forms.Label();
            this.sensorValuesLabel = new System.Windows.Forms.Label();
            this.defaultReferenceLevelLabel = new System.Windows.Forms.Label();
            this.coefficientValueLabel = new System.Windows.Forms.Label();
            this.luminanceLabel = new System.Windows.Forms.Label();
            this.coefficientPictureBox = new System.Windows.Forms.PictureBox();
            this.coefficientValueNumeric = new Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Controls.CareSuiteNumericUpDown();
            this.coefficientMinimumNumeric = new Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Controls.CareSuiteNumericUpDown();
            this.coefficientMaximumNumeric = new Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Controls.CareSuiteNumericUpDown();
            this.referenceLevelNumeric = new Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Controls.CareSuiteNumericUpDown();
            this.defaultReferenceLevelNumeric = new Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Controls.CareSuiteNumericUpDown();
            this.defaultCoefficientNumeric = new Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Controls.CareSuiteNumericUpDown();
            this.luminanceNumeric = new Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Controls.CareSuiteNumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.coefficientPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coefficientValueNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coefficientMinimumNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coefficientMaximumNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.referenceLevelNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultReferenceLevelNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultCoefficientNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luminanceNumeric)).BeginInit();
            this.SuspendLayout();
            // 
            // defaultCalibrationRadioButton
            // 
            this.defaultCalibrationRadioButton.AutoSize = true;
            this.defaultCalibrationRadioButton.Location = new System.Drawing.Point(43, 52);
            this.defaultCalibrationRadioButton.Name = "defaultCalibrationRadioButton";
            this.defaultCalibrationRadioButton.Size = new System.Drawing.Size(131, 17);
            this.defaultCalibrationRadioButton.TabIndex = 27;
            this.defaultCalibrationRadioButton.Text = "Use default coefficient";
            this.defaultCalibrationRadioButton.UseVisualStyleBackColor = true;
            this.defaultCalibrationRadioButton.CheckedChanged += new System.EventHandler(this.OnCalibrationTypeRadioButtonCheckedChanged);
            // 
            // calibrateManuallyRadioButton
            // 
            this.calibrateManuallyRadioButton.AutoSize = true;
            this.calibrateManuallyRadioButton.Checked = true;
            this.calibrateManuallyRadioButton.Location = new System.Drawing.Point(43, 29);
            this.calibrateManuallyRadioButton.Name = "calibrateManuallyRadioButton";
            this.calibrateManuallyRadioButton.Size = new System.Drawing.Size(110, 17);
            this.calibrateManuallyRadioButton.TabIndex = 28;
            this.calibrateManuallyRadioButton.TabStop = true;
            this.calibrateManuallyRadioButton.Text = "Calibrate manually";
            this.calibrateManuallyRadioButton.UseVisualStyleBackColor = true;
            this.calibrateManuallyRadioButton.CheckedChanged += new System.EventHandler(this.OnCalibrationTypeRadioButtonCheckedChanged);
            // 
            // calibrationLabel
            // 
            this.calibrationLabel.AutoSize = true;
            this.calibrationLabel.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            this.calibrationLabel.Location = new System.Drawing.Point(40, 0);
            this.calibrationLabel.Margin = new System.Windows.Forms.Padding(0, 0, 3, 10);
            this.calibrationLabel.Name = "calibrationLabel";
            this.calibrationLabel.Size = new System.Drawing.Size(120, 16);
            this.calibrationLabel.TabIndex = 26;
            this.calibrationLabel.Text = "Calibration Type";
            // 
            // referenceLevelLabel
            // 
            this.referenceLevelLabel.AutoSize = true;
            this.referenceLevelLabel.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            this.referenceLevelLabel.Location = new System.Drawing.Point(40, 99);
            this.referenceLevelLabel.Margin = new System.Windows.Forms.Padding(0, 0, 3, 10);
            this.referenceLevelLabel.Name = "referenceLevelLabel";
            this.referenceLevelLabel.Size = new System.Drawing.Size(125, 16);
            this.referenceLevelLabel.TabIndex = 29;
            this.referenceLevelLabel.Text = "Reference Level";
            // 
            // referenceLevelValueLabel
            // 
            this.referenceLevelValueLabel.AutoSize = true;
            this.referenceLevelValueLabel.Location = new System.Drawing.Point(40, 125);
            this.referenceLevelValueLabel.Name = "referenceLevelValueLabel";
            this.referenceLevelValueLabel.Size = new System.Drawing.Size(37, 13);
            this.referenceLevelValueLabel.TabIndex = 30;
            this.referenceLevelValueLabel.Text = "Value:";
            // 
            // coefficientLabel
            // 
            this.coefficientLabel.AutoSize = true;
            this.coefficientLabel.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            this.coefficientLabel.Location = new System.Drawing.Point(40, 193);
            this.coefficientLabel.Margin = new System.Windows.Forms.Padding(0, 0, 3, 10);
            this.coefficientLabel.Name = "coefficientLabel";
            this.coefficientLabel.Size = new System.Drawing.Size(85, 16);
            this.coefficientLabel.TabIndex = 31;
            this.coefficientLabel.Text = "Coefficient";
            // 
            // defaultCoefficientLabel
            // 
            this.defaultCoefficientLabel.AutoSize = true;
            this.defaultCoefficientLabel.Location = new System.Drawing.Point(40, 244);
            this.defaultCoefficientLabel.Name = "defaultCoefficientLabel";
            this.defaultCoefficientLabel.Size = new System.Drawing.Size(44, 13);
            this.defaultCoefficientLabel.TabIndex = 32;
            this.defaultCoefficientLabel.Text = "Default:";
            // 
            // minimumCoefficientLabel
            // 
            this.minimumCoefficientLabel.AutoSize = true;
            this.minimumCoefficientLabel.Location = new System.Drawing.Point(40, 270);
            this.minimumCoefficientLabel.Name = "minimumCoefficientLabel";
            this.minimumCoefficientLabel.Size = new System.Drawing.Size(51, 13);
            this.minimumCoefficientLabel.TabIndex = 33;
            this.minimumCoefficientLabel.Text = "Minimum:";
            // 
            // maximumCoefficientLabel
            // 
            this.maximumCoefficientLabel.AutoSize = true;
            this.maximumCoefficientLabel.Location = new System.Drawing.Point(40, 296);
            this.maximumCoefficientLabel.Name = "maximumCoefficientLabel";
            this.maximumCoefficientLabel.Size = new System.Drawing.Size(54, 13);
            this.maximumCoefficientLabel.TabIndex = 34;
            this.maximumCoefficientLabel.Text = "Maximum:";
            // 
            // sensorValuesLabel
            // 
            this.sensorValuesLabel.AutoSize = true;
            this.sensorValuesLabel.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            this.sensorValuesLabel.Location = new System.Drawing.Point(40, 344);
            this.sensorValuesLabel.Margin = new System.Windows.Forms.Padding(0, 0, 3, 10);
            this.sensorValuesLabel.Name = "sensorValuesLabel";
            this.sensorValuesLabel.Size = new System.Drawing.Size(152, 16);
            this.sensorValuesLabel.TabIndex = 36;
            this.sensorValuesLabel.Text = "Other Sensor Values";
            // 
            // defaultReferenceLevelLabel
            // 
            this.defaultReferenceLevelLabel.AutoSize = true;
            this.defaultReferenceLevelLabel.Location = new System.Drawing.Point(40, 150);
            this.defaultReferenceLevelLabel.Name = "defaultReferenceLevelLabel";
            this.defaultReferenceLevelLabel.Size = new System.Drawing.Size(44, 13);
            this.defaultReferenceLevelLabel.TabIndex = 43;
            this.defaultReferenceLevelLabel.Text = "Default:";
            // 
            // coefficientValueLabel
            // 
            this.coefficientValueLabel.AutoSize = true;
            this.coefficientValueLabel.Location = new System.Drawing.Point(40, 218);
            this.coefficientValueLabel.Name = "coefficientValueLabel";
            this.coefficientValueLabel.Size = new System.Drawing.Size(37, 13);
            this.coefficientValueLabel.TabIndex = 45;
            this.coefficientValueLabel.Text = "Value:";
            // 
            // luminanceLabel
            // 
            this.luminanceLabel.AutoSize = true;
            this.luminanceLabel.Location = new System.Drawing.Point(40, 375);
            this.luminanceLabel.Name = "luminanceLabel";
            this.luminanceLabel.Size = new System.Drawing.Size(62, 13);
            this.luminanceLabel.TabIndex = 49;
            this.luminanceLabel.Text = "Luminance:";
            // 
            // coefficientPictureBox
            // 
            this.coefficientPictureBox.Image = global::Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Properties.Resources.Success;
            this.coefficientPictureBox.Location = new System.Drawing.Point(298, 214);
            this.coefficientPictureBox.Name = "coefficientPictureBox";
            this.coefficientPictureBox.Size = new System.Drawing.Size(22, 20);
            this.coefficientPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.coefficientPictureBox.TabIndex = 62;
            this.coefficientPictureBox.TabStop = false;
            this.coefficientPictureBox.Visible = false;
            // 
            // coefficientValueNumeric
            // 
            this.coefficientValueNumeric.DecimalPlaces = 4;
            this.coefficientValueNumeric.Enabled = false;
            this.coefficientValueNumeric.Location = new System.Drawing.Point(207, 216);
            this.coefficientValueNumeric.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.coefficientValueNumeric.Name = "coefficientValueNumeric";
            this.coefficientValueNumeric.ReadOnly = true;
            this.coefficientValueNumeric.Size = new System.Drawing.Size(85, 20);
            this.coefficientValueNumeric.TabIndex = 38;
            this.coefficientValueNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.coefficientValueNumeric.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.coefficientValueNumeric.UpDownVisible = false;
            // 
            // coefficientMinimumNumeric
            // 
            this.coefficientMinimumNumeric.DecimalPlaces = 4;
            this.coefficientMinimumNumeric.Enabled = false;
            this.coefficientMinimumNumeric.Location = new System.Drawing.Point(207, 268);
            this.coefficientMinimumNumeric.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.coefficientMinimumNumeric.Name = "coefficientMinimumNumeric";
            this.coefficientMinimumNumeric.ReadOnly = true;
            this.coefficientMinimumNumeric.Size = new System.Drawing.Size(85, 20);
            this.coefficientMinimumNumeric.TabIndex = 39;
            this.coefficientMinimumNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.coefficientMinimumNumeric.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.coefficientMinimumNumeric.UpDownVisible = false;
            // 
            // coefficientMaximumNumeric
            // 
            this.coefficientMaximumNumeric.DecimalPlaces = 4;
            this.coefficientMaximumNumeric.Enabled = false;
            this.coefficientMaximumNumeric.Location = new System.Drawing.Point(207, 294);
            this.coefficientMaximumNumeric.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.coefficientMaximumNumeric.Name = "coefficientMaximumNumeric";
            this.coefficientMaximumNumeric.ReadOnly = true;
            this.coefficientMaximumNumeric.Size = new System.Drawing.Size(85, 20);
            this.coefficientMaximumNumeric.TabIndex = 40;
            this.coefficientMaximumNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.coefficientMaximumNumeric.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.coefficientMaximumNumeric.UpDownVisible = false;
            // 
            // referenceLevelNumeric
            // 
            this.referenceLevelNumeric.Location = new System.Drawing.Point(207, 123);
            this.referenceLevelNumeric.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.referenceLevelNumeric.Name = "referenceLevelNumeric";
            this.referenceLevelNumeric.Size = new System.Drawing.Size(85, 20);
            this.referenceLevelNumeric.TabIndex = 42;
            this.referenceLevelNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.referenceLevelNumeric.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.referenceLevelNumeric.UpDownVisible = false;
            // 
            // defaultReferenceLevelNumeric
            // 
            this.defaultReferenceLevelNumeric.Enabled = false;
            this.defaultReferenceLevelNumeric.Location = new System.Drawing.Point(207, 148);
            this.defaultReferenceLevelNumeric.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.defaultReferenceLevelNumeric.Name = "defaultReferenceLevelNumeric";
            this.defaultReferenceLevelNumeric.ReadOnly = true;
            this.defaultReferenceLevelNumeric.Size = new System.Drawing.Size(85, 20);
            this.defaultReferenceLevelNumeric.TabIndex = 44;
            this.defaultReferenceLevelNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.defaultReferenceLevelNumeric.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.defaultReferenceLevelNumeric.UpDownVisible = false;
            // 
            // defaultCoefficientNumeric
            // 
            this.defaultCoefficientNumeric.DecimalPlaces = 4;
            this.defaultCoefficientNumeric.Enabled = false;
            this.defaultCoefficientNumeric.Location = new System.Drawing.Point(207, 242);
            this.defaultCoefficientNumeric.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.defaultCoefficientNumeric.Name = "defaultCoefficientNumeric";
            this.defaultCoefficientNumeric.ReadOnly = true;
            this.defaultCoefficientNumeric.Size = new System.Drawing.Size(85, 20);
            this.defaultCoefficientNumeric.TabIndex = 46;
            this.defaultCoefficientNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.defaultCoefficientNumeric.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.defaultCoefficientNumeric.UpDownVisible = false;
            // 
            // luminanceNumeric
            // 
            this.luminanceNumeric.Enabled = false;
            this.luminanceNumeric.Location = new System.Drawing.Point(207, 368);
            this.luminanceNumeric.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.luminanceNumeric.Name = "luminanceNumeric";
            this.luminanceNumeric.ReadOnly = true;
            this.luminanceNumeric.Size = new System.Drawing.Size(85, 20);
            this.luminanceNumeric.TabIndex = 50;
            this.luminanceNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.luminanceNumeric.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.luminanceNumeric.UpDownVisible = false;
            // 
            // DiproSensorCalibrationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.coefficientPictureBox);
            this.Controls.Add(this.luminanceNumeric);
            this.Controls.Add(this.luminanceLabel);
            this.Controls.Add(this.defaultCoefficientNumeric);
            this.Controls.Add(this.coefficientValueLabel);
            this.Controls.Add(this.defaultReferenceLevelNumeric);
            this.Controls.Add(this.defaultReferenceLevelLabel);
            this.Controls.Add(this.referenceLevelNumeric);
            this.Controls.Add(this.coefficientMaximumNumeric);
            this.Controls.Add(this.coefficientMinimumNumeric);
            this.Controls.Add(this.coefficientValueNumeric);
            this.Controls.Add(this.sensorValuesLabel);
            this.Controls.Add(this.maximumCoefficientLabel);
            this.Controls.Add(this.minimumCoefficientLabel);
            this.Controls.Add(this.defaultCoefficientLabel);
            this.Controls.Add(this.coefficientLabel);
            this.Controls.Add(this.referenceLevelValueLabel);
            this.Controls.Add(this.referenceLevelLabel);
            this.Controls.Add(this.calibrateManuallyRadioButton);
            this.Controls.Add(this.defaultCalibrationRadioButton);
            this.Controls.Add(this.calibrationLabel);
            this.Name = "DiproSensorCalibrationControl";
            this.Size = new System.Drawing.Size(335, 394);
            ((System.ComponentModel.ISupportInitialize)(this.coefficientPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coefficientValueNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coefficientMinimumNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coefficientMaximumNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.referenceLevelNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultReferenceLevelNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultCoefficientNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luminanceNumeric)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
