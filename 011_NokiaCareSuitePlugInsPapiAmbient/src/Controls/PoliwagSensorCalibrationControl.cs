/*
 * Shows and collects the values for one ambient light sensor calibration behind an interface that
 * other code drives. A caller first passes a configuration to UpdateConfiguration, which fills in
 * the default, minimum and maximum coefficient and the reference level. It then passes measured
 * parameters to UpdateParameters, which fills in the AD count, start level, coefficient and
 * luminance and shows the pass/fail icon. Every property read and write goes through
 * Utilities.InvokeIfNeeded with this control. The two radio buttons switch whether the reference
 * level can be edited, and they raise CalibrationChanged with the chosen mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Model;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Tools;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Properties;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Controls
{
    /// <summary>
    /// This is a UserControl for Poliwag calibration.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    internal class PoliwagSensorCalibrationControl : UserControl, IPoliwagSensorCalibrationControl
    {
        #region Designer

        private IContainer components;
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
        private Label adCountValueLabel;
        private Label defaultReferenceLevelLabel;
        private Label coefficientValueLabel;
        private Label startLevelLabel;
        private Label luminanceLabel;
        private PictureBox coefficientPictureBox;
        private CareSuiteNumericUpDown coefficientValueNumeric;
        private CareSuiteNumericUpDown coefficientMinimumNumeric;
        private CareSuiteNumericUpDown coefficientMaximumNumeric;
        private CareSuiteNumericUpDown adCountNumeric;
        private CareSuiteNumericUpDown referenceLevelNumeric;
        private CareSuiteNumericUpDown defaultReferenceLevelNumeric;
        private CareSuiteNumericUpDown defaultCoefficientNumeric;
        private CareSuiteNumericUpDown startLevelNumeric;
        private CareSuiteNumericUpDown luminanceNumeric;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed children are released only on an explicit Dispose, and only when a container
            // was created; the base class always gets its turn.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout. The ISupportInitialize BeginInit/EndInit pairs make each
        /// numeric box and the picture box apply their settings as one batch. Manual calibration
        /// starts checked, so the reference level box starts editable. Every display box except
        /// referenceLevelNumeric is disabled and read-only. The radio handlers are attached before
        /// Checked is set on the manual button.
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
            this.adCountValueLabel = new Label();
            this.defaultReferenceLevelLabel = new Label();
            this.coefficientValueLabel = new Label();
            this.startLevelLabel = new Label();
            this.luminanceLabel = new Label();
            this.coefficientPictureBox = new PictureBox();
            this.coefficientValueNumeric = new CareSuiteNumericUpDown();
            this.coefficientMinimumNumeric = new CareSuiteNumericUpDown();
            this.coefficientMaximumNumeric = new CareSuiteNumericUpDown();
            this.adCountNumeric = new CareSuiteNumericUpDown();
            this.referenceLevelNumeric = new CareSuiteNumericUpDown();
            this.defaultReferenceLevelNumeric = new CareSuiteNumericUpDown();
            this.defaultCoefficientNumeric = new CareSuiteNumericUpDown();
            this.startLevelNumeric = new CareSuiteNumericUpDown();
            this.luminanceNumeric = new CareSuiteNumericUpDown();
            ((ISupportInitialize)(this.coefficientPictureBox)).BeginInit();
            ((ISupportInitialize)(this.coefficientValueNumeric)).BeginInit();
            ((ISupportInitialize)(this.coefficientMinimumNumeric)).BeginInit();
            ((ISupportInitialize)(this.coefficientMaximumNumeric)).BeginInit();
            ((ISupportInitialize)(this.adCountNumeric)).BeginInit();
            ((ISupportInitialize)(this.referenceLevelNumeric)).BeginInit();
            ((ISupportInitialize)(this.defaultReferenceLevelNumeric)).BeginInit();
            ((ISupportInitialize)(this.defaultCoefficientNumeric)).BeginInit();
            ((ISupportInitialize)(this.startLevelNumeric)).BeginInit();
            ((ISupportInitialize)(this.luminanceNumeric)).BeginInit();
            this.SuspendLayout();
            // 
            // defaultCalibrationRadioButton
            // 
            this.defaultCalibrationRadioButton.AutoSize = true;
            this.defaultCalibrationRadioButton.Location = new Point(43, 52);
            this.defaultCalibrationRadioButton.Name = "defaultCalibrationRadioButton";
            this.defaultCalibrationRadioButton.Size = new Size(131, 17);
            this.defaultCalibrationRadioButton.TabIndex = 27;
            this.defaultCalibrationRadioButton.Text = "Use default coefficient";
            this.defaultCalibrationRadioButton.UseVisualStyleBackColor = true;
            this.defaultCalibrationRadioButton.CheckedChanged += new EventHandler(this.OnCalibrationTypeRadioButtonCheckedChanged);
            // 
            // calibrateManuallyRadioButton
            // 
            this.calibrateManuallyRadioButton.AutoSize = true;
            this.calibrateManuallyRadioButton.Checked = true;
            this.calibrateManuallyRadioButton.Location = new Point(43, 29);
            this.calibrateManuallyRadioButton.Name = "calibrateManuallyRadioButton";
            this.calibrateManuallyRadioButton.Size = new Size(110, 17);
            this.calibrateManuallyRadioButton.TabIndex = 28;
            this.calibrateManuallyRadioButton.TabStop = true;
            this.calibrateManuallyRadioButton.Text = "Calibrate manually";
            this.calibrateManuallyRadioButton.UseVisualStyleBackColor = true;
            this.calibrateManuallyRadioButton.CheckedChanged += new EventHandler(this.OnCalibrationTypeRadioButtonCheckedChanged);
            // 
            // calibrationLabel
            // 
            this.calibrationLabel.AutoSize = true;
            this.calibrationLabel.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(238)));
            this.calibrationLabel.Location = new Point(40, 0);
            this.calibrationLabel.Margin = new Padding(0, 0, 3, 10);
            this.calibrationLabel.Name = "calibrationLabel";
            this.calibrationLabel.Size = new Size(120, 16);
            this.calibrationLabel.TabIndex = 26;
            this.calibrationLabel.Text = "Calibration Type";
            // 
            // referenceLevelLabel
            // 
            this.referenceLevelLabel.AutoSize = true;
            this.referenceLevelLabel.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(238)));
            this.referenceLevelLabel.Location = new Point(40, 99);
            this.referenceLevelLabel.Margin = new Padding(0, 0, 3, 10);
            this.referenceLevelLabel.Name = "referenceLevelLabel";
            this.referenceLevelLabel.Size = new Size(125, 16);
            this.referenceLevelLabel.TabIndex = 29;
            this.referenceLevelLabel.Text = "Reference Level";
            // 
            // referenceLevelValueLabel
            // 
            this.referenceLevelValueLabel.AutoSize = true;
            this.referenceLevelValueLabel.Location = new Point(40, 125);
            this.referenceLevelValueLabel.Name = "referenceLevelValueLabel";
            this.referenceLevelValueLabel.Size = new Size(37, 13);
            this.referenceLevelValueLabel.TabIndex = 30;
            this.referenceLevelValueLabel.Text = "Value:";
            // 
            // coefficientLabel
            // 
            this.coefficientLabel.AutoSize = true;
            this.coefficientLabel.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(238)));
            this.coefficientLabel.Location = new Point(40, 193);
            this.coefficientLabel.Margin = new Padding(0, 0, 3, 10);
            this.coefficientLabel.Name = "coefficientLabel";
            this.coefficientLabel.Size = new Size(85, 16);
            this.coefficientLabel.TabIndex = 31;
            this.coefficientLabel.Text = "Coefficient";
            // 
            // defaultCoefficientLabel
            // 
            this.defaultCoefficientLabel.AutoSize = true;
            this.defaultCoefficientLabel.Location = new Point(40, 244);
            this.defaultCoefficientLabel.Name = "defaultCoefficientLabel";
            this.defaultCoefficientLabel.Size = new Size(44, 13);
            this.defaultCoefficientLabel.TabIndex = 32;
            this.defaultCoefficientLabel.Text = "Default:";
            // 
            // minimumCoefficientLabel
            // 
            this.minimumCoefficientLabel.AutoSize = true;
            this.minimumCoefficientLabel.Location = new Point(40, 270);
            this.minimumCoefficientLabel.Name = "minimumCoefficientLabel";
            this.minimumCoefficientLabel.Size = new Size(51, 13);
            this.minimumCoefficientLabel.TabIndex = 33;
            this.minimumCoefficientLabel.Text = "Minimum:";
            // 
            // maximumCoefficientLabel
            // 
            this.maximumCoefficientLabel.AutoSize = true;
            this.maximumCoefficientLabel.Location = new Point(40, 296);
            this.maximumCoefficientLabel.Name = "maximumCoefficientLabel";
            this.maximumCoefficientLabel.Size = new Size(54, 13);
            this.maximumCoefficientLabel.TabIndex = 34;
            this.maximumCoefficientLabel.Text = "Maximum:";
            // 
            // sensorValuesLabel
            // 
            this.sensorValuesLabel.AutoSize = true;
            this.sensorValuesLabel.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(238)));
            this.sensorValuesLabel.Location = new Point(40, 344);
            this.sensorValuesLabel.Margin = new Padding(0, 0, 3, 10);
            this.sensorValuesLabel.Name = "sensorValuesLabel";
            this.sensorValuesLabel.Size = new Size(152, 16);
            this.sensorValuesLabel.TabIndex = 36;
            this.sensorValuesLabel.Text = "Other Sensor Values";
            // 
            // adCountValueLabel
            // 
            this.adCountValueLabel.AutoSize = true;
            this.adCountValueLabel.Location = new Point(40, 396);
            this.adCountValueLabel.Name = "adCountValueLabel";
            this.adCountValueLabel.Size = new Size(56, 13);
            this.adCountValueLabel.TabIndex = 37;
            this.adCountValueLabel.Text = "AD Count:";
            // 
            // defaultReferenceLevelLabel
            // 
            this.defaultReferenceLevelLabel.AutoSize = true;
            this.defaultReferenceLevelLabel.Location = new Point(40, 150);
            this.defaultReferenceLevelLabel.Name = "defaultReferenceLevelLabel";
            this.defaultReferenceLevelLabel.Size = new Size(44, 13);
            this.defaultReferenceLevelLabel.TabIndex = 43;
            this.defaultReferenceLevelLabel.Text = "Default:";
            // 
            // coefficientValueLabel
            // 
            this.coefficientValueLabel.AutoSize = true;
            this.coefficientValueLabel.Location = new Point(40, 218);
            this.coefficientValueLabel.Name = "coefficientValueLabel";
            this.coefficientValueLabel.Size = new Size(37, 13);
            this.coefficientValueLabel.TabIndex = 45;
            this.coefficientValueLabel.Text = "Value:";
            // 
            // startLevelLabel
            // 
            this.startLevelLabel.AutoSize = true;
            this.startLevelLabel.Location = new Point(40, 370);
            this.startLevelLabel.Name = "startLevelLabel";
            this.startLevelLabel.Size = new Size(101, 13);
            this.startLevelLabel.TabIndex = 48;
            this.startLevelLabel.Text = "IPhoto (Start Level):";
            // 
            // luminanceLabel
            // 
            this.luminanceLabel.AutoSize = true;
            this.luminanceLabel.Location = new Point(40, 422);
            this.luminanceLabel.Name = "luminanceLabel";
            this.luminanceLabel.Size = new Size(62, 13);
            this.luminanceLabel.TabIndex = 49;
            this.luminanceLabel.Text = "Luminance:";
            // 
            // coefficientPictureBox
            // 
            this.coefficientPictureBox.Image = Resources.Success;
            this.coefficientPictureBox.Location = new Point(298, 214);
            this.coefficientPictureBox.Name = "coefficientPictureBox";
            this.coefficientPictureBox.Size = new Size(22, 20);
            this.coefficientPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            this.coefficientPictureBox.TabIndex = 62;
            this.coefficientPictureBox.TabStop = false;
            this.coefficientPictureBox.Visible = false;
            // 
            // coefficientValueNumeric
            // 
            this.coefficientValueNumeric.DecimalPlaces = 4;
            this.coefficientValueNumeric.Enabled = false;
            this.coefficientValueNumeric.Location = new Point(207, 216);
            this.coefficientValueNumeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.coefficientValueNumeric.Name = "coefficientValueNumeric";
            this.coefficientValueNumeric.ReadOnly = true;
            this.coefficientValueNumeric.Size = new Size(85, 20);
            this.coefficientValueNumeric.TabIndex = 38;
            this.coefficientValueNumeric.TextAlign = HorizontalAlignment.Right;
            this.coefficientValueNumeric.UpDownAlign = LeftRightAlignment.Left;
            this.coefficientValueNumeric.UpDownVisible = false;
            // 
            // coefficientMinimumNumeric
            // 
            this.coefficientMinimumNumeric.DecimalPlaces = 4;
            this.coefficientMinimumNumeric.Enabled = false;
            this.coefficientMinimumNumeric.Location = new Point(207, 268);
            this.coefficientMinimumNumeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.coefficientMinimumNumeric.Name = "coefficientMinimumNumeric";
            this.coefficientMinimumNumeric.ReadOnly = true;
            this.coefficientMinimumNumeric.Size = new Size(85, 20);
            this.coefficientMinimumNumeric.TabIndex = 39;
            this.coefficientMinimumNumeric.TextAlign = HorizontalAlignment.Right;
            this.coefficientMinimumNumeric.UpDownAlign = LeftRightAlignment.Left;
            this.coefficientMinimumNumeric.UpDownVisible = false;
            // 
            // coefficientMaximumNumeric
            // 
            this.coefficientMaximumNumeric.DecimalPlaces = 4;
            this.coefficientMaximumNumeric.Enabled = false;
            this.coefficientMaximumNumeric.Location = new Point(207, 294);
            this.coefficientMaximumNumeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.coefficientMaximumNumeric.Name = "coefficientMaximumNumeric";
            this.coefficientMaximumNumeric.ReadOnly = true;
            this.coefficientMaximumNumeric.Size = new Size(85, 20);
            this.coefficientMaximumNumeric.TabIndex = 40;
            this.coefficientMaximumNumeric.TextAlign = HorizontalAlignment.Right;
            this.coefficientMaximumNumeric.UpDownAlign = LeftRightAlignment.Left;
            this.coefficientMaximumNumeric.UpDownVisible = false;
            // 
            // adCountNumeric
            // 
            this.adCountNumeric.Enabled = false;
            this.adCountNumeric.Location = new Point(207, 394);
            this.adCountNumeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.adCountNumeric.Name = "adCountNumeric";
            this.adCountNumeric.ReadOnly = true;
            this.adCountNumeric.Size = new Size(85, 20);
            this.adCountNumeric.TabIndex = 41;
            this.adCountNumeric.TextAlign = HorizontalAlignment.Right;
            this.adCountNumeric.UpDownAlign = LeftRightAlignment.Left;
            this.adCountNumeric.UpDownVisible = false;
            // 
            // referenceLevelNumeric
            // 
            this.referenceLevelNumeric.DecimalPlaces = 4;
            this.referenceLevelNumeric.Location = new Point(207, 123);
            this.referenceLevelNumeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.referenceLevelNumeric.Name = "referenceLevelNumeric";
            this.referenceLevelNumeric.Size = new Size(85, 20);
            this.referenceLevelNumeric.TabIndex = 42;
            this.referenceLevelNumeric.TextAlign = HorizontalAlignment.Right;
            this.referenceLevelNumeric.UpDownAlign = LeftRightAlignment.Left;
            this.referenceLevelNumeric.UpDownVisible = false;
            // 
            // defaultReferenceLevelNumeric
            // 
            this.defaultReferenceLevelNumeric.DecimalPlaces = 4;
            this.defaultReferenceLevelNumeric.Enabled = false;
            this.defaultReferenceLevelNumeric.Location = new Point(207, 148);
            this.defaultReferenceLevelNumeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.defaultReferenceLevelNumeric.Name = "defaultReferenceLevelNumeric";
            this.defaultReferenceLevelNumeric.ReadOnly = true;
            this.defaultReferenceLevelNumeric.Size = new Size(85, 20);
            this.defaultReferenceLevelNumeric.TabIndex = 44;
            this.defaultReferenceLevelNumeric.TextAlign = HorizontalAlignment.Right;
            this.defaultReferenceLevelNumeric.UpDownAlign = LeftRightAlignment.Left;
            this.defaultReferenceLevelNumeric.UpDownVisible = false;
            // 
            // defaultCoefficientNumeric
            // 
            this.defaultCoefficientNumeric.DecimalPlaces = 4;
            this.defaultCoefficientNumeric.Enabled = false;
            this.defaultCoefficientNumeric.Location = new Point(207, 242);
            this.defaultCoefficientNumeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.defaultCoefficientNumeric.Name = "defaultCoefficientNumeric";
            this.defaultCoefficientNumeric.ReadOnly = true;
            this.defaultCoefficientNumeric.Size = new Size(85, 20);
            this.defaultCoefficientNumeric.TabIndex = 46;
            this.defaultCoefficientNumeric.TextAlign = HorizontalAlignment.Right;
            this.defaultCoefficientNumeric.UpDownAlign = LeftRightAlignment.Left;
            this.defaultCoefficientNumeric.UpDownVisible = false;
            // 
            // startLevelNumeric
            // 
            this.startLevelNumeric.DecimalPlaces = 4;
            this.startLevelNumeric.Enabled = false;
            this.startLevelNumeric.Location = new Point(207, 368);
            this.startLevelNumeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.startLevelNumeric.Name = "startLevelNumeric";
            this.startLevelNumeric.ReadOnly = true;
            this.startLevelNumeric.Size = new Size(85, 20);
            this.startLevelNumeric.TabIndex = 47;
            this.startLevelNumeric.TextAlign = HorizontalAlignment.Right;
            this.startLevelNumeric.UpDownAlign = LeftRightAlignment.Left;
            this.startLevelNumeric.UpDownVisible = false;
            // 
            // luminanceNumeric
            // 
            this.luminanceNumeric.Enabled = false;
            this.luminanceNumeric.Location = new Point(207, 420);
            this.luminanceNumeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.luminanceNumeric.Name = "luminanceNumeric";
            this.luminanceNumeric.ReadOnly = true;
            this.luminanceNumeric.Size = new Size(85, 20);
            this.luminanceNumeric.TabIndex = 50;
            this.luminanceNumeric.TextAlign = HorizontalAlignment.Right;
            this.luminanceNumeric.UpDownAlign = LeftRightAlignment.Left;
            this.luminanceNumeric.UpDownVisible = false;
            // 
            // PoliwagSensorCalibrationControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.coefficientPictureBox);
            this.Controls.Add(this.luminanceNumeric);
            this.Controls.Add(this.luminanceLabel);
            this.Controls.Add(this.startLevelLabel);
            this.Controls.Add(this.startLevelNumeric);
            this.Controls.Add(this.defaultCoefficientNumeric);
            this.Controls.Add(this.coefficientValueLabel);
            this.Controls.Add(this.defaultReferenceLevelNumeric);
            this.Controls.Add(this.defaultReferenceLevelLabel);
            this.Controls.Add(this.referenceLevelNumeric);
            this.Controls.Add(this.adCountNumeric);
            this.Controls.Add(this.coefficientMaximumNumeric);
            this.Controls.Add(this.coefficientMinimumNumeric);
            this.Controls.Add(this.coefficientValueNumeric);
            this.Controls.Add(this.adCountValueLabel);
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
            this.Name = "PoliwagSensorCalibrationControl";
            this.Size = new Size(335, 446);
            ((ISupportInitialize)(this.coefficientPictureBox)).EndInit();
            ((ISupportInitialize)(this.coefficientValueNumeric)).EndInit();
            ((ISupportInitialize)(this.coefficientMinimumNumeric)).EndInit();
            ((ISupportInitialize)(this.coefficientMaximumNumeric)).EndInit();
            ((ISupportInitialize)(this.adCountNumeric)).EndInit();
            ((ISupportInitialize)(this.referenceLevelNumeric)).EndInit();
            ((ISupportInitialize)(this.defaultReferenceLevelNumeric)).EndInit();
            ((ISupportInitialize)(this.defaultCoefficientNumeric)).EndInit();
            ((ISupportInitialize)(this.startLevelNumeric)).EndInit();
            ((ISupportInitialize)(this.luminanceNumeric)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Designer

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public PoliwagSensorCalibrationControl()
        {
            // Only the layout is built here, so every box holds its initial value until
            // UpdateConfiguration or UpdateParameters fills it.
            InitializeComponent();
        }

        #endregion Constructors

        #region ISensorCalibrationControl interface implementation 

        /// <summary>
        /// This event is raised when calibration type is changed.
        /// </summary>
        public event EventHandler<CalibrationChangedEventArgs> CalibrationChanged;

        /// <summary>
        /// Readable property for Calibration Type.
        /// </summary>
        public CalibrationType CalibrationType
        {
            get
            {
                return Utilities.InvokeIfNeeded(this, () =>
                {
                    // The mode is read from the default-coefficient button alone: if that button
                    // is not checked, the result is Manual.
                    return defaultCalibrationRadioButton.Checked ? CalibrationType.UseDefaultCoefficient : CalibrationType.Manual;
                });
            }
        }

        /// <summary>
        /// Readable property for Calibration Target.
        /// </summary>
        public CalibrationTarget CalibrationTarget
        {
            // The target and sensor type are fixed, so the event args built in the radio handler
            // always carry AmbientLightSensor.
            get { return CalibrationTarget.AmbientLightSensor; }
        }

        /// <summary>
        /// Readable property for AmbientLightSensorType.
        /// </summary>
        public AmbientLightSensorType SensorType
        {
            get { return AmbientLightSensorType.Poliwag; }
        }

        /// <summary>
        /// Readable property for calibration info.
        /// </summary>
        public string CalibrationInfo
        {
            get { return Resources.ALS_PoliwagCalibrationInfo; }
        }

        /// <summary>
        /// Read or writable property for reference level.
        /// </summary>
        public double ReferenceLevel
        {
            get
            {
                return Utilities.InvokeIfNeeded(this,
                   () => Convert.ToDouble(referenceLevelNumeric.Value));
            }
            set
            {
                Utilities.InvokeIfNeeded(this,
                    () => referenceLevelNumeric.Value = Convert.ToDecimal(value));
            }
        }

        /// <summary>
        /// Read or writable property for default reference level.
        /// </summary>
        public double DefaultReferenceLevel
        {
            get
            {
                return Utilities.InvokeIfNeeded(this,
                   () => Convert.ToDouble(defaultReferenceLevelNumeric.Value));
            }
            set
            {
                Utilities.InvokeIfNeeded(this,
                    () => defaultReferenceLevelNumeric.Value = Convert.ToDecimal(value));
            }
        }

        /// <summary>
        /// Read or writable property for coefficient.
        /// </summary>
        public double Coefficient
        {
            get
            {
                return Utilities.InvokeIfNeeded(this,
                   () => Convert.ToDouble(coefficientValueNumeric.Value));
            }
            set
            {
                Utilities.InvokeIfNeeded(this,
                    () =>
                    {
                        // The box keeps the value it is given. With DecimalPlaces at 4 it only
                        // shows four places, but the range check below uses the original double.
                        coefficientValueNumeric.Value = Convert.ToDecimal(value);

                        // Pass or fail is decided here, once, against the minimum and maximum that
                        // are in the boxes right now, and both ends count as passing. Example:
                        // with min 0.5 and max 2.0, a value of 2.0 shows Success and 2.0001 shows
                        // Failed. Changing the limits later does not redraw the icon, so the
                        // configuration must be set before the coefficient. This only picks the
                        // image; visibility is handled separately.
                        coefficientPictureBox.Image = value >= MinimumCoefficient && value <= MaximumCoefficient
                                                         ? Resources.Success
                                                         : Resources.Failed;
                    });
            }
        }

        /// <summary>
        /// Read or writable property for default  coefficient.
        /// </summary>
        public double DefaultCoefficient
        {
            get
            {
                return Utilities.InvokeIfNeeded(this,
                   () => Convert.ToDouble(defaultCoefficientNumeric.Value));
            }
            set
            {
                Utilities.InvokeIfNeeded(this,
                    () => defaultCoefficientNumeric.Value = Convert.ToDecimal(value));
            }
        }

        /// <summary>
        /// Read or writable property for minimum  coefficient.
        /// </summary>
        public double MinimumCoefficient
        {
            get
            {
                return Utilities.InvokeIfNeeded(this,
                   () => Convert.ToDouble(coefficientMinimumNumeric.Value));
            }
            set
            {
                Utilities.InvokeIfNeeded(this,
                    () => coefficientMinimumNumeric.Value = Convert.ToDecimal(value));
            }
        }

        /// <summary>
        /// Read or writable property for maximum  coefficient.
        /// </summary>
        public double MaximumCoefficient
        {
            get
            {
                return Utilities.InvokeIfNeeded(this,
                   () => Convert.ToDouble(coefficientMaximumNumeric.Value));
            }
            set
            {
                Utilities.InvokeIfNeeded(this,
                    () => coefficientMaximumNumeric.Value = Convert.ToDecimal(value));
            }
        }

        /// <summary>
        /// Read or writable property for AD count.
        /// </summary>
        public int ADCount
        {
            get
            {
                // Reads back the whole-number count; this box was given no decimal places, unlike
                // the coefficient boxes.
                return Utilities.InvokeIfNeeded(this,
                   () => Convert.ToInt32(adCountNumeric.Value));
            }
            set
            {
                // An int converts to decimal implicitly, so no Convert call is needed here or for
                // Luminance.
                Utilities.InvokeIfNeeded(this,
                    () => adCountNumeric.Value = value);
            }
        }

        /// <summary>
        /// Read or writable property for start level.
        /// </summary>
        public double StartLevel
        {
            get
            {
                return Utilities.InvokeIfNeeded(this,
                   () => Convert.ToDouble(startLevelNumeric.Value));
            }
            set
            {
                Utilities.InvokeIfNeeded(this,
                    () => startLevelNumeric.Value = Convert.ToDecimal(value));
            }
        }

        /// <summary>
        /// Read or writable property for luminance.
        /// </summary>
        public int Luminance
        {
            get
            {
                return Utilities.InvokeIfNeeded(this,
                    () => Convert.ToInt32(luminanceNumeric.Value));
            }
            set
            {
                Utilities.InvokeIfNeeded(this,
                    () => luminanceNumeric.Value = value);
            }
        }

        /// <summary>
        /// Updates current parameters in UI.
        /// </summary>
        /// <param name="parameters">Parameters to be updated.</param>
        /// <param name="luminance">Luminance used in the calibration.</param>
        public void UpdateParameters(object parameters, int luminance)
        {
            // The parameters come in as object. Anything that is not PoliwagSensorParameters,
            // including null, is ignored and the display stays as it was.
            var poliwagParameters = parameters as PoliwagSensorParameters;

            if (poliwagParameters != null)
            {
                ADCount = poliwagParameters.ADCount;
                StartLevel = poliwagParameters.StartLevel;
                // Coefficient is set after the configuration limits are loaded, so its icon is
                // judged against them. The icon is made visible only after its image is chosen.
                Coefficient = poliwagParameters.Coefficient;
                Luminance = luminance;
                SetValidationResultVisibility(true);
            }
        }

        /// <summary>
        /// Updates configuration in UI.
        /// </summary>
        /// <param name="configuration">Configuration to be updated.</param>
        public void UpdateConfiguration(object configuration)
        {
            // As with the parameters, a null or wrong-typed configuration leaves every box
            // unchanged.
            var poliwagConfiguration = configuration as PoliwagSensorConfiguration;

            if (poliwagConfiguration != null)
            {
                DefaultCoefficient = poliwagConfiguration.DefaultCalibrationCoefficient;
                MinimumCoefficient = poliwagConfiguration.MinimumCalibrationCoefficient;
                MaximumCoefficient = poliwagConfiguration.MaximumCalibrationCoefficient;
                // Both the default and the current reference level get ReferenceValue. Any level
                // the technician typed earlier is overwritten whenever a configuration is loaded.
                DefaultReferenceLevel = poliwagConfiguration.ReferenceValue;
                ReferenceLevel = poliwagConfiguration.ReferenceValue;                
            }
        }

        /// <summary>
        /// Updates validation results visibility.
        /// </summary>
        /// <param name="validationResultsVisible">Results visibility</param>
        public void UpdateValidationResultVisibility(bool validationResultsVisible)
        {
            // A public way to hide the pass/fail icon, for example between runs, without changing
            // the image already chosen.
            SetValidationResultVisibility(validationResultsVisible);
        }

        /// <summary>
        /// The event handler for calibration type change
        /// </summary>
        /// <param name="sender">A sender.</param>
        /// <param name="e">An event.</param>
        private void OnCalibrationTypeRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            Utilities.InvokeIfNeeded(this, () =>
            {
                // The reference level can be edited only in manual mode. Both ReadOnly and Enabled
                // are switched so the box cannot be typed in or focused while the default
                // coefficient is used.
                bool isEnabled = CalibrationType == CalibrationType.Manual;
                referenceLevelNumeric.ReadOnly = !isEnabled;
                referenceLevelNumeric.Enabled = isEnabled;
            });

            // Windows Forms raises CheckedChanged on both grouped radio buttons when the choice
            // switches, so this runs, and the event is raised, once for each button.
            Utilities.TryHandleEvent(this,
                new CalibrationChangedEventArgs(CalibrationTarget, CalibrationType),
                CalibrationChanged);
        }

        /// <summary>
        /// Sets validation result visibility
        /// </summary>
        /// <param name="value">Results visibility</param>
        private void SetValidationResultVisibility(bool value)
        {
            // Only visibility is changed here; the Coefficient setter chooses the image.
            Utilities.InvokeIfNeeded(this, () => { coefficientPictureBox.Visible = value; });
        }

        #endregion ISensorCalibrationControl interface implementation
    }
}
