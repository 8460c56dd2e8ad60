/*
 * Windows Forms panel for calibrating a Pupumon ambient light sensor. The caller pushes limits and
 * reference values with UpdateConfiguration, then measured results with UpdateParameters, which
 * also shows the pass/fail icon. Call UpdateConfiguration first, because the pass/fail check reads
 * the minimum and maximum straight from the on-screen controls. Every property reads or writes its
 * control through InvokeIfNeeded, so callers may use any thread. The two radio buttons choose the
 * calibration type; each change unlocks or locks the reference level and raises
 * CalibrationChanged.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Model;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Properties;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Tools;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Controls
{
    [ExcludeFromCodeCoverage]
    internal class PupumonSensorCalibrationControl : UserControl, IPupumonSensorCalibrationControl
    {
        private System.ComponentModel.IContainer components;
        private RadioButton defaultCalibrationRadioButton;
        private RadioButton calibrateManuallyRadioButton;
        private Label calibrationLabel;
        private Label referenceLevelLabel;
        private Label referenceLevelValueLabel;
        private Label coefficientLabel;
        private Label defaultCoefficientLabel;
        private Label minimumCoefficientLabel;
        private Label maximumCoefficientLabel;
        private Label sensorValuesLabel;
        private Label defaultReferenceLevelLabel;
        private Label coefficientValueLabel;
        private Label luminanceLabel;
        private PictureBox coefficientPictureBox;
        private CareSuiteNumericUpDown coefficientValueNumeric;
        private CareSuiteNumericUpDown coefficientMinimumNumeric;
        private CareSuiteNumericUpDown coefficientMaximumNumeric;
        private CareSuiteNumericUpDown referenceLevelNumeric;
        private CareSuiteNumericUpDown defaultReferenceLevelNumeric;
        private CareSuiteNumericUpDown defaultCoefficientNumeric;
        private CareSuiteNumericUpDown luminanceNumeric;

        public PupumonSensorCalibrationControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both radio buttons share one handler, so a single switch raises this once for each
        /// button whose Checked state changed.
        /// </summary>
        public event EventHandler<CalibrationChangedEventArgs> CalibrationChanged;

        public CalibrationType CalibrationType
        {
            get
            {
                // Only the default-coefficient button is tested, so any other state counts as
                // Manual. The designer starts with the manual button checked.
                return this.InvokeIfNeeded(() => this.defaultCalibrationRadioButton.Checked ?
                    CalibrationType.UseDefaultCoefficient : CalibrationType.Manual);
            }
        }

        public CalibrationTarget CalibrationTarget
        {
            get { return CalibrationTarget.AmbientLightSensor; }
        }

        public AmbientLightSensorType SensorType
        {
            get { return AmbientLightSensorType.Pupumon; }
        }

        public string CalibrationInfo
        {
            get { return Resources.ALS_PupumonCalibrationInfo; }
        }

        public int ReferenceLevel
        {
            get { return this.InvokeIfNeeded(() => Convert.ToInt32(referenceLevelNumeric.Value)); }
            set { this.InvokeIfNeeded(() => referenceLevelNumeric.Value =
                Convert.ToDecimal(value)); }
        }

        public int DefaultReferenceLevel
        {
            get { return this.InvokeIfNeeded(() => Convert.ToInt32(defaultReferenceLevelNumeric.Value)); }
            set { this.InvokeIfNeeded(() => defaultReferenceLevelNumeric.Value =
                Convert.ToDecimal(value)); }
        }

        public double Coefficient
        {
            get { return this.InvokeIfNeeded(() => Convert.ToDouble(coefficientValueNumeric.Value)); }
            set
            {
                this.InvokeIfNeeded(() =>
                    {
                        coefficientValueNumeric.Value = Convert.ToDecimal(value);
                        // Inclusive range check against the limits shown at this moment. With
                        // limits 0.5 and 2.0, a value of 2.0 gets Success and 2.0001 gets Failed.
                        // Stale limits give a stale mark. This setter only picks the image;
                        // visibility is controlled separately.
                        this.coefficientPictureBox.Image =  value >= this.MinimumCoefficient &&
                            value <= this.MaximumCoefficient ? Resources.Success : Resources.Failed;
                    });
            }
        }

        public double DefaultCoefficient
        {
            get { return this.InvokeIfNeeded(() => Convert.ToDouble(defaultCoefficientNumeric.Value)); }
            set
            {
                this.InvokeIfNeeded(() => defaultCoefficientNumeric.Value = Convert.ToDecimal(value));
            }
        }

        public double MinimumCoefficient
        {
            get { return this.InvokeIfNeeded(() => Convert.ToDouble(coefficientMinimumNumeric.Value)); }
            set
            {
                this.InvokeIfNeeded(() => coefficientMinimumNumeric.Value = Convert.ToDecimal(value));
            }
        }

        public double MaximumCoefficient
        {
            get { return this.InvokeIfNeeded(() => Convert.ToDouble(coefficientMaximumNumeric.Value)); }
            set
            {
                this.InvokeIfNeeded(() => coefficientMaximumNumeric.Value = Convert.ToDecimal(value));
            }
        }

        public int Luminance
        {
            get { return this.InvokeIfNeeded(() => Convert.ToInt32(luminanceNumeric.Value)); }
            set { this.InvokeIfNeeded(() => luminanceNumeric.Value = Convert.ToDecimal(value)); }
        }

        public void UpdateParameters(object parameters, int luminance)
        {
            // Parameters of any other type are ignored silently: the coefficient, luminance and
            // icon visibility stay as they were.
            var pupumonParameters = parameters as PupumonSensorParameters;
            if (pupumonParameters == null) { return; }
            this.Coefficient = pupumonParameters.Coefficient;
            this.Luminance = luminance;
            // The icon is shown only after Coefficient has chosen its image, so it never appears
            // with an outdated mark.
            this.SetValidationResultVisibility(true);
        }

        public void UpdateConfiguration(object configuration)
        {
            // Any configuration of another type leaves all fields unchanged.
            var sensorConfiguration = configuration as PupumonSensorConfiguration;
            if (sensorConfiguration == null) { return; }
            this.DefaultCoefficient = sensorConfiguration.DefaultCalibrationCoefficient;
            this.MinimumCoefficient = sensorConfiguration.MinimumCalibrationCoefficient;
            this.MaximumCoefficient = sensorConfiguration.MaximumCalibrationCoefficient;
            // One configured value fills both the read-only default and the editable level, so
            // this call discards any reference level the technician entered.
            this.DefaultReferenceLevel = sensorConfiguration.ReferenceValue;
            this.ReferenceLevel = sensorConfiguration.ReferenceValue;
        }

        public void UpdateValidationResultVisibility(bool validationResultsVisible)
        {
            // Also lets the caller hide the mark, for example before a new measurement.
            this.SetValidationResultVisibility(validationResultsVisible);
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is never created in InitializeComponent, so this check
            // normally skips it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Only referenceLevelNumeric starts enabled and writable; every other
        /// numeric is disabled and read-only. The coefficient icon starts hidden until results
        /// arrive.
        /// </summary>
        private void InitializeComponent()
        {
            this.defaultCalibrationRadioButton = new RadioButton();
            this.calibrateManuallyRadioButton = new RadioButton();
            this.calibrationLabel = new Label();
            this.referenceLevelLabel = new Label();
            this.referenceLevelValueLabel = new Label();
            this.coefficientLabel = new Label();
            this.defaultCoefficientLabel = new Label();
            this.minimumCoefficientLabel = new Label();
            this.maximumCoefficientLabel = new Label();
            this.sensorValuesLabel = new Label();
            this.defaultReferenceLevelLabel = new Label();
            this.coefficientValueLabel = new Label();
            this.luminanceLabel = new Label();
            this.coefficientPictureBox = new PictureBox();
            this.coefficientValueNumeric = new CareSuiteNumericUpDown();
            this.coefficientMinimumNumeric = new CareSuiteNumericUpDown();
            this.coefficientMaximumNumeric = new CareSuiteNumericUpDown();
            this.referenceLevelNumeric = new CareSuiteNumericUpDown();
            this.defaultReferenceLevelNumeric = new CareSuiteNumericUpDown();
            this.defaultCoefficientNumeric = new CareSuiteNumericUpDown();
            this.luminanceNumeric = new CareSuiteNumericUpDown();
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
            this.defaultCalibrationRadioButton.CheckedChanged += new EventHandler(this.OnCalibrationTypeRadioButtonCheckedChanged);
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
            this.calibrateManuallyRadioButton.CheckedChanged += new EventHandler(this.OnCalibrationTypeRadioButtonCheckedChanged);
            // 
            // calibrationLabel
            // 
            this.calibrationLabel.AutoSize = true;
            this.calibrationLabel.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            this.calibrationLabel.Location = new System.Drawing.Point(40, 0);
            this.calibrationLabel.Margin = new Padding(0, 0, 3, 10);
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
            this.referenceLevelLabel.Margin = new Padding(0, 0, 3, 10);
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
            this.coefficientLabel.Margin = new Padding(0, 0, 3, 10);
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
            this.sensorValuesLabel.Margin = new Padding(0, 0, 3, 10);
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
            this.luminanceLabel.Location = new System.Drawing.Point(40, 370);
            this.luminanceLabel.Name = "luminanceLabel";
            this.luminanceLabel.Size = new System.Drawing.Size(62, 13);
            this.luminanceLabel.TabIndex = 49;
            this.luminanceLabel.Text = "Luminance:";
            // 
            // coefficientPictureBox
            // 
            this.coefficientPictureBox.Image = Resources.Success;
            this.coefficientPictureBox.Location = new System.Drawing.Point(298, 214);
            this.coefficientPictureBox.Name = "coefficientPictureBox";
            this.coefficientPictureBox.Size = new System.Drawing.Size(22, 20);
            this.coefficientPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            this.coefficientPictureBox.TabIndex = 62;
            this.coefficientPictureBox.TabStop = false;
            this.coefficientPictureBox.Visible = false;
            // 
            // coefficientValueNumeric
            // 
            this.coefficientValueNumeric.DecimalPlaces = 4;
            this.coefficientValueNumeric.Enabled = false;
            this.coefficientValueNumeric.Location = new System.Drawing.Point(207, 216);
            this.coefficientValueNumeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.coefficientValueNumeric.Name = "coefficientValueNumeric";
            this.coefficientValueNumeric.ReadOnly = true;
            this.coefficientValueNumeric.Size = new System.Drawing.Size(85, 20);
            this.coefficientValueNumeric.TabIndex = 38;
            this.coefficientValueNumeric.TextAlign = HorizontalAlignment.Right;
            this.coefficientValueNumeric.UpDownAlign = LeftRightAlignment.Left;
            this.coefficientValueNumeric.UpDownVisible = false;
            // 
            // coefficientMinimumNumeric
            // 
            this.coefficientMinimumNumeric.DecimalPlaces = 4;
            this.coefficientMinimumNumeric.Enabled = false;
            this.coefficientMinimumNumeric.Location = new System.Drawing.Point(207, 268);
            this.coefficientMinimumNumeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.coefficientMinimumNumeric.Name = "coefficientMinimumNumeric";
            this.coefficientMinimumNumeric.ReadOnly = true;
            this.coefficientMinimumNumeric.Size = new System.Drawing.Size(85, 20);
            this.coefficientMinimumNumeric.TabIndex = 39;
            this.coefficientMinimumNumeric.TextAlign = HorizontalAlignment.Right;
            this.coefficientMinimumNumeric.UpDownAlign = LeftRightAlignment.Left;
            this.coefficientMinimumNumeric.UpDownVisible = false;
            // 
            // coefficientMaximumNumeric
            // 
            this.coefficientMaximumNumeric.DecimalPlaces = 4;
            this.coefficientMaximumNumeric.Enabled = false;
            this.coefficientMaximumNumeric.Location = new System.Drawing.Point(207, 294);
            this.coefficientMaximumNumeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.coefficientMaximumNumeric.Name = "coefficientMaximumNumeric";
            this.coefficientMaximumNumeric.ReadOnly = true;
            this.coefficientMaximumNumeric.Size = new System.Drawing.Size(85, 20);
            this.coefficientMaximumNumeric.TabIndex = 40;
            this.coefficientMaximumNumeric.TextAlign = HorizontalAlignment.Right;
            this.coefficientMaximumNumeric.UpDownAlign = LeftRightAlignment.Left;
            this.coefficientMaximumNumeric.UpDownVisible = false;
            // 
            // referenceLevelNumeric
            // 
            this.referenceLevelNumeric.Location = new System.Drawing.Point(207, 123);
            this.referenceLevelNumeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.referenceLevelNumeric.Name = "referenceLevelNumeric";
            this.referenceLevelNumeric.Size = new System.Drawing.Size(85, 20);
            this.referenceLevelNumeric.TabIndex = 42;
            this.referenceLevelNumeric.TextAlign = HorizontalAlignment.Right;
            this.referenceLevelNumeric.UpDownAlign = LeftRightAlignment.Left;
            this.referenceLevelNumeric.UpDownVisible = false;
            // 
            // defaultReferenceLevelNumeric
            // 
            this.defaultReferenceLevelNumeric.Enabled = false;
            this.defaultReferenceLevelNumeric.Location = new System.Drawing.Point(207, 148);
            this.defaultReferenceLevelNumeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.defaultReferenceLevelNumeric.Name = "defaultReferenceLevelNumeric";
            this.defaultReferenceLevelNumeric.ReadOnly = true;
            this.defaultReferenceLevelNumeric.Size = new System.Drawing.Size(85, 20);
            this.defaultReferenceLevelNumeric.TabIndex = 44;
            this.defaultReferenceLevelNumeric.TextAlign = HorizontalAlignment.Right;
            this.defaultReferenceLevelNumeric.UpDownAlign = LeftRightAlignment.Left;
            this.defaultReferenceLevelNumeric.UpDownVisible = false;
            // 
            // defaultCoefficientNumeric
            // 
            this.defaultCoefficientNumeric.DecimalPlaces = 4;
            this.defaultCoefficientNumeric.Enabled = false;
            this.defaultCoefficientNumeric.Location = new System.Drawing.Point(207, 242);
            this.defaultCoefficientNumeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.defaultCoefficientNumeric.Name = "defaultCoefficientNumeric";
            this.defaultCoefficientNumeric.ReadOnly = true;
            this.defaultCoefficientNumeric.Size = new System.Drawing.Size(85, 20);
            this.defaultCoefficientNumeric.TabIndex = 46;
            this.defaultCoefficientNumeric.TextAlign = HorizontalAlignment.Right;
            this.defaultCoefficientNumeric.UpDownAlign = LeftRightAlignment.Left;
            this.defaultCoefficientNumeric.UpDownVisible = false;
            // 
            // luminanceNumeric
            // 
            this.luminanceNumeric.Enabled = false;
            this.luminanceNumeric.Location = new System.Drawing.Point(207, 368);
            this.luminanceNumeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.luminanceNumeric.Name = "luminanceNumeric";
            this.luminanceNumeric.ReadOnly = true;
            this.luminanceNumeric.Size = new System.Drawing.Size(85, 20);
            this.luminanceNumeric.TabIndex = 50;
            this.luminanceNumeric.TextAlign = HorizontalAlignment.Right;
            this.luminanceNumeric.UpDownAlign = LeftRightAlignment.Left;
            this.luminanceNumeric.UpDownVisible = false;
            // 
            // PupumonSensorCalibrationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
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
            this.Name = "PupumonSensorCalibrationControl";
            this.Size = new System.Drawing.Size(335, 392);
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

        private void OnCalibrationTypeRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            this.InvokeIfNeeded(() =>
                {
                    // Manual calibration makes the reference level editable; the
                    // default-coefficient mode locks it.
                    var readonlyOrEnabled = this.CalibrationType == CalibrationType.Manual;
                    this.referenceLevelNumeric.ReadOnly = !readonlyOrEnabled;
                    this.referenceLevelNumeric.Enabled = readonlyOrEnabled;
                });
            // Raised after the enable state is updated, so a handler that reads the control sees
            // the new mode.
            this.TryHandleEvent(new CalibrationChangedEventArgs(this.CalibrationTarget, this.CalibrationType), this.CalibrationChanged);
        }

        private void SetValidationResultVisibility(bool value)
        {
            // Only toggles visibility; the image itself is chosen by the Coefficient setter.
            this.InvokeIfNeeded(() => this.coefficientPictureBox.Visible = value);
        }
    }
}
