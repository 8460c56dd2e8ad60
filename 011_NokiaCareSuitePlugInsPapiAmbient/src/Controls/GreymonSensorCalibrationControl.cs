/*
 * A Windows Forms panel that shows and edits two-channel ambient light sensor calibration values.
 * Every public property reads or writes one of the numeric boxes through Utilities.InvokeIfNeeded
 * on this control, and the coefficient setters also pick a pass or fail icon. UpdateConfiguration
 * fills the defaults, the limits and both reference levels. UpdateParameters then writes measured
 * counts, coefficients and luminance, and reveals the icons. The icons are judged against whatever
 * limits are in the boxes at that moment, so the configuration should be loaded before the
 * parameters. Switching the radio buttons locks or unlocks the reference level boxes and raises
 * CalibrationChanged.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Model;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Properties;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Tools;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Controls
{
    [ExcludeFromCodeCoverage]
    internal class GreymonSensorCalibrationControl : UserControl, IGreymonSensorCalibrationControl
    {
        private IContainer components;
        /// <summary>
        /// The two radio buttons share one parent and one CheckedChanged handler, and the manual
        /// button starts checked, so CalibrationType starts as Manual.
        /// </summary>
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
        private Label luminanceLabel;
        private Label channel1Label;
        private Label channel0Label;
        /// <summary>
        /// The icons start hidden with the success image. Only SetValidationResultVisibility shows
        /// or hides them, and only the coefficient setters change their image.
        /// </summary>
        private PictureBox coefficientChannel1PictureBox;
        private PictureBox coefficientChannel0PictureBox;
        private CareSuiteNumericUpDown coefficientValueChannel0Numeric;
        private CareSuiteNumericUpDown coefficientMinimumChannel0Numeric;
        private CareSuiteNumericUpDown coefficientMaximumChannel0Numeric;
        private CareSuiteNumericUpDown adCountChannel0Numeric;
        /// <summary>
        /// The two reference level boxes are the only inputs the user can edit, capped at 32767,
        /// with no decimal places. The radio handler toggles their ReadOnly and Enabled together.
        /// </summary>
        private CareSuiteNumericUpDown referenceLevelChannel0Numeric;
        private CareSuiteNumericUpDown defaultReferenceLevelChannel0Numeric;
        private CareSuiteNumericUpDown defaultCoefficientChannel0Numeric;
        private CareSuiteNumericUpDown luminanceNumeric;
        private CareSuiteNumericUpDown referenceLevelChannel1Numeric;
        private CareSuiteNumericUpDown defaultReferenceLevelChannel1Numeric;
        private CareSuiteNumericUpDown coefficientValueChannel1Numeric;
        private CareSuiteNumericUpDown defaultCoefficientChannel1Numeric;
        private CareSuiteNumericUpDown coefficientMinimumChannel1Numeric;
        private CareSuiteNumericUpDown coefficientMaximumChannel1Numeric;
        private CareSuiteNumericUpDown adCountChannel1Numeric;

        public GreymonSensorCalibrationControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised from the radio handler with this control's target and the calibration type read
        /// after the boxes were locked or unlocked.
        /// </summary>
        public event EventHandler<CalibrationChangedEventArgs> CalibrationChanged;
        
        public CalibrationType CalibrationType
        {
            // Only the default button is tested, so any state where it is unchecked, including
            // both unchecked, reads as Manual.
            get { return Utilities.InvokeIfNeeded(this, () => defaultCalibrationRadioButton.Checked ? CalibrationType.UseDefaultCoefficient : CalibrationType.Manual); }
        }

        public CalibrationTarget CalibrationTarget
        {
            get { return CalibrationTarget.AmbientLightSensor; }
        }
        
        public AmbientLightSensorType SensorType
        {
            get { return AmbientLightSensorType.Greymon; }
        }

        public string CalibrationInfo
        {
            get { return Resources.ALS_GreymonCalibrationInfo; }
        }

        public int ReferenceLevelChannel0
        {
            // The box shows no decimal places, so converting its decimal Value to int yields the
            // whole number on screen.
            get { return Utilities.InvokeIfNeeded(this, () => Convert.ToInt32(referenceLevelChannel0Numeric.Value)); }
            set { Utilities.InvokeIfNeeded(this, () => referenceLevelChannel0Numeric.Value = Convert.ToDecimal(value)); }
        }

        public int ReferenceLevelChannel1
        {
            get { return Utilities.InvokeIfNeeded(this, () => Convert.ToInt32(referenceLevelChannel1Numeric.Value)); }
            set { Utilities.InvokeIfNeeded(this, () => referenceLevelChannel1Numeric.Value = Convert.ToDecimal(value)); }
        }

        public int DefaultReferenceLevelChannel0
        {
            get { return Utilities.InvokeIfNeeded(this, () => Convert.ToInt32(defaultReferenceLevelChannel0Numeric.Value)); }
            set { Utilities.InvokeIfNeeded(this, () => defaultReferenceLevelChannel0Numeric.Value = Convert.ToDecimal(value)); }
        }

        public int DefaultReferenceLevelChannel1
        {
            get { return Utilities.InvokeIfNeeded(this, () => Convert.ToInt32(defaultReferenceLevelChannel1Numeric.Value)); }
            set { Utilities.InvokeIfNeeded(this, () => defaultReferenceLevelChannel1Numeric.Value = Convert.ToDecimal(value)); }
        }

        public double CoefficientChannel0
        {
            // Reads back the box value, not the double last passed in, so precision beyond the
            // box's decimal handling may not survive a round trip.
            get { return Utilities.InvokeIfNeeded(this, () => Convert.ToDouble(coefficientValueChannel0Numeric.Value)); }
            set
            {
                Utilities.InvokeIfNeeded(this, () =>
                {
                    coefficientValueChannel0Numeric.Value = Convert.ToDecimal(value);
                    // The range check is inclusive and uses the incoming double against the
                    // current limit boxes. With limits 0.8 and 1.2, a value of 0.8 or 1.2 shows
                    // success and 1.25 shows failure. Changing the limits later does not redraw
                    // the icon.
                    coefficientChannel0PictureBox.Image = value >= MinimumCoefficientChannel0 && value <= MaximumCoefficientChannel0 ? Resources.Success : Resources.Failed;
                });
            }
        }
        
        public double CoefficientChannel1
        {
            get { return Utilities.InvokeIfNeeded(this, () => Convert.ToDouble(coefficientValueChannel1Numeric.Value)); }
            set
            {
                Utilities.InvokeIfNeeded(this, () =>
                {
                    coefficientValueChannel1Numeric.Value = Convert.ToDecimal(value);
                    // Same inclusive check as channel 0, against the channel 1 limit boxes.
                    coefficientChannel1PictureBox.Image = value >= MinimumCoefficientChannel1 && value <= MaximumCoefficientChannel1 ? Resources.Success : Resources.Failed;
                });
            }
        }

        public double DefaultCoefficientChannel0
        {
            get { return Utilities.InvokeIfNeeded(this, () => Convert.ToDouble(defaultCoefficientChannel0Numeric.Value)); }
            set { Utilities.InvokeIfNeeded(this, () => defaultCoefficientChannel0Numeric.Value = Convert.ToDecimal(value)); }
        }

        public double DefaultCoefficientChannel1
        {
            get { return Utilities.InvokeIfNeeded(this, () => Convert.ToDouble(defaultCoefficientChannel1Numeric.Value)); }
            set { Utilities.InvokeIfNeeded(this, () => defaultCoefficientChannel1Numeric.Value = Convert.ToDecimal(value)); }
        }

        public double MinimumCoefficientChannel0
        {
            get { return Utilities.InvokeIfNeeded(this, () => Convert.ToDouble(coefficientMinimumChannel0Numeric.Value)); }
            set { Utilities.InvokeIfNeeded(this, () => coefficientMinimumChannel0Numeric.Value = Convert.ToDecimal(value)); }
        }

        public double MinimumCoefficientChannel1
        {
            get { return Utilities.InvokeIfNeeded(this, () => Convert.ToDouble(coefficientMinimumChannel1Numeric.Value)); }
            set { Utilities.InvokeIfNeeded(this, () => coefficientMinimumChannel1Numeric.Value = Convert.ToDecimal(value)); }
        }

        public double MaximumCoefficientChannel0
        {
            get { return Utilities.InvokeIfNeeded(this, () => Convert.ToDouble(coefficientMaximumChannel0Numeric.Value)); }
            set { Utilities.InvokeIfNeeded(this, () => coefficientMaximumChannel0Numeric.Value = Convert.ToDecimal(value)); }
        }

        public double MaximumCoefficientChannel1
        {
            get { return Utilities.InvokeIfNeeded(this, () => Convert.ToDouble(coefficientMaximumChannel1Numeric.Value)); }
            set { Utilities.InvokeIfNeeded(this, () => coefficientMaximumChannel1Numeric.Value = Convert.ToDecimal(value)); }
        }

        public int ADCountChannel0
        {
            get { return Utilities.InvokeIfNeeded(this, () => Convert.ToInt32(adCountChannel0Numeric.Value)); }
            // The int converts implicitly to decimal; no Convert call is needed for these
            // whole-number boxes.
            set { Utilities.InvokeIfNeeded(this, () => adCountChannel0Numeric.Value = value); }
        }

        public int ADCountChannel1
        {
            get { return Utilities.InvokeIfNeeded(this, () => Convert.ToInt32(adCountChannel1Numeric.Value)); }
            set { Utilities.InvokeIfNeeded(this, () => adCountChannel1Numeric.Value = value); }
        }

        public int Luminance
        {
            get { return Utilities.InvokeIfNeeded(this, () => Convert.ToInt32(luminanceNumeric.Value)); }
            set { Utilities.InvokeIfNeeded(this, () => luminanceNumeric.Value = value); }
        }

        /// <summary>
        /// Anything that is not GreymonSensorParameters, null included, fails the is test and
        /// changes nothing. The coefficients are assigned after the counts, so each icon is chosen
        /// against the limits already loaded. The icons are made visible only after both are set.
        /// </summary>
        public void UpdateParameters(object parameters, int luminance)
        {
            if (parameters is GreymonSensorParameters)
            {
                GreymonSensorParameters greymonParameters = parameters as GreymonSensorParameters;

                ADCountChannel0 = greymonParameters.ADCount[SensorChannel.Channel0];
                ADCountChannel1 = greymonParameters.ADCount[SensorChannel.Channel1];
                // Each setter both fills its box and picks its icon, so these lines also decide
                // pass or fail.
                CoefficientChannel0 = greymonParameters.Coefficient[SensorChannel.Channel0];
                CoefficientChannel1 = greymonParameters.Coefficient[SensorChannel.Channel1];
                Luminance = luminance;

                SetValidationResultVisibility(true);
            }
        }
        
        /// <summary>
        /// Input of another type, or null, is ignored. Limits set here do not re-evaluate icons
        /// already shown. Calling this after UpdateParameters leaves the icons reflecting the old
        /// limits.
        /// </summary>
        public void UpdateConfiguration(object configuration)
        {
            if (configuration is GreymonSensorConfiguration)
            {
                GreymonSensorConfiguration greymonConfiguration = configuration as GreymonSensorConfiguration;

                DefaultCoefficientChannel0 = greymonConfiguration.DefaultCalibrationCoefficient[Model.SensorChannel.Channel0];
                DefaultCoefficientChannel1 = greymonConfiguration.DefaultCalibrationCoefficient[Model.SensorChannel.Channel1];
                MinimumCoefficientChannel0 = greymonConfiguration.MinimumCalibrationCoefficient[Model.SensorChannel.Channel0];
                MinimumCoefficientChannel1 = greymonConfiguration.MinimumCalibrationCoefficient[Model.SensorChannel.Channel1];
                MaximumCoefficientChannel0 = greymonConfiguration.MaximumCalibrationCoefficient[Model.SensorChannel.Channel0];
                MaximumCoefficientChannel1 = greymonConfiguration.MaximumCalibrationCoefficient[Model.SensorChannel.Channel1];
                DefaultReferenceLevelChannel0 = greymonConfiguration.ReferenceValue[Model.SensorChannel.Channel0];
                DefaultReferenceLevelChannel1 = greymonConfiguration.ReferenceValue[Model.SensorChannel.Channel1];
                // The editable reference levels are reset to the same configured values as the
                // defaults, so this discards any manual entry the user had typed.
                ReferenceLevelChannel0 = greymonConfiguration.ReferenceValue[Model.SensorChannel.Channel0];
                ReferenceLevelChannel1 = greymonConfiguration.ReferenceValue[Model.SensorChannel.Channel1];
            }
        }
        
        /// <summary>
        /// Only toggles visibility. The icon images keep whatever the last coefficient assignment
        /// chose.
        /// </summary>
        public void UpdateValidationResultVisibility(bool validationResultsVisible)
        {
            SetValidationResultVisibility(validationResultsVisible);
        }

        /// <summary>
        /// Disposes the designer container, if any, before the base control releases its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Selecting one button unchecks the other, so CheckedChanged fires on both and this
        /// handler runs twice per switch. It raises CalibrationChanged each time with the same
        /// final type.
        /// </summary>
        private void OnCalibrationTypeRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            Utilities.InvokeIfNeeded(this, () =>
                                               {
                                                   // CalibrationType is read here from inside the
                                                   // marshalled block, so it sees the radio state after
                                                   // the switch.
                                                   var isManualEnabled = CalibrationType == CalibrationType.Manual;

                                                   // ReadOnly and Enabled are set together so the box
                                                   // is both greyed out and uneditable in default mode,
                                                   // and fully editable in manual mode.
                                                   referenceLevelChannel0Numeric.ReadOnly = !isManualEnabled;
                                                   referenceLevelChannel0Numeric.Enabled = isManualEnabled;
                                                   
                                                   referenceLevelChannel1Numeric.ReadOnly = !isManualEnabled;
                                                   referenceLevelChannel1Numeric.Enabled = isManualEnabled;
                                               });
            
            // The event is raised outside the marshalled block, after the reference boxes already
            // reflect the new mode.
            Utilities.TryHandleEvent(this,
                                     new CalibrationChangedEventArgs(CalibrationTarget, CalibrationType),
                                     CalibrationChanged);
        }
        
        /// <summary>
        /// Both channel icons are always shown or hidden together; there is no per-channel
        /// visibility.
        /// </summary>
        private void SetValidationResultVisibility(bool value)
        {
            Utilities.InvokeIfNeeded(this, () =>
                                               {
                                                   coefficientChannel0PictureBox.Visible = value;
                                                   coefficientChannel1PictureBox.Visible = value;
                                               });
        }

        /// <summary>
        /// Builds the fixed layout. The manual button's Checked is set before its handler is
        /// attached, so construction never runs the handler or raises CalibrationChanged. Every
        /// numeric box except the two reference levels starts disabled and read-only. The
        /// coefficient boxes keep four decimal places, and the display-only boxes allow values up
        /// to 99999999.
        /// </summary>
        private void InitializeComponent()
        {
            defaultCalibrationRadioButton = new RadioButton();
            calibrateManuallyRadioButton = new RadioButton();
            calibrationLabel = new Label();
            referenceLevelLabel = new Label();
            referenceLevelValueLabel = new Label();
            coefficientLabel = new Label();
            defaultCoefficientLabel = new Label();
            minimumCoefficientLabel = new Label();
            maximumCoefficientLabel = new Label();
            sensorValuesLabel = new Label();
            adCountValueLabel = new Label();
            defaultReferenceLevelLabel = new Label();
            coefficientValueLabel = new Label();
            luminanceLabel = new Label();
            channel1Label = new Label();
            channel0Label = new Label();
            coefficientChannel1PictureBox = new PictureBox();
            coefficientChannel0PictureBox = new PictureBox();
            coefficientValueChannel0Numeric = new CareSuiteNumericUpDown();
            coefficientMinimumChannel0Numeric = new CareSuiteNumericUpDown();
            coefficientMaximumChannel0Numeric = new CareSuiteNumericUpDown();
            adCountChannel0Numeric = new CareSuiteNumericUpDown();
            referenceLevelChannel0Numeric = new CareSuiteNumericUpDown();
            defaultReferenceLevelChannel0Numeric = new CareSuiteNumericUpDown();
            defaultCoefficientChannel0Numeric = new CareSuiteNumericUpDown();
            luminanceNumeric = new CareSuiteNumericUpDown();
            referenceLevelChannel1Numeric = new CareSuiteNumericUpDown();
            defaultReferenceLevelChannel1Numeric = new CareSuiteNumericUpDown();
            coefficientValueChannel1Numeric = new CareSuiteNumericUpDown();
            defaultCoefficientChannel1Numeric = new CareSuiteNumericUpDown();
            coefficientMinimumChannel1Numeric = new CareSuiteNumericUpDown();
            coefficientMaximumChannel1Numeric = new CareSuiteNumericUpDown();
            adCountChannel1Numeric = new CareSuiteNumericUpDown();
            ((ISupportInitialize)coefficientChannel1PictureBox).BeginInit();
            ((ISupportInitialize)coefficientChannel0PictureBox).BeginInit();
            ((ISupportInitialize)coefficientValueChannel0Numeric).BeginInit();
            ((ISupportInitialize)coefficientMinimumChannel0Numeric).BeginInit();
            ((ISupportInitialize)coefficientMaximumChannel0Numeric).BeginInit();
            ((ISupportInitialize)adCountChannel0Numeric).BeginInit();
            ((ISupportInitialize)referenceLevelChannel0Numeric).BeginInit();
            ((ISupportInitialize)defaultReferenceLevelChannel0Numeric).BeginInit();
            ((ISupportInitialize)defaultCoefficientChannel0Numeric).BeginInit();
            ((ISupportInitialize)luminanceNumeric).BeginInit();
            ((ISupportInitialize)referenceLevelChannel1Numeric).BeginInit();
            ((ISupportInitialize)defaultReferenceLevelChannel1Numeric).BeginInit();
            ((ISupportInitialize)coefficientValueChannel1Numeric).BeginInit();
            ((ISupportInitialize)defaultCoefficientChannel1Numeric).BeginInit();
            ((ISupportInitialize)coefficientMinimumChannel1Numeric).BeginInit();
            ((ISupportInitialize)coefficientMaximumChannel1Numeric).BeginInit();
            ((ISupportInitialize)adCountChannel1Numeric).BeginInit();
            SuspendLayout();
            // 
            // defaultCalibrationRadioButton
            // 
            defaultCalibrationRadioButton.AutoSize = true;
            defaultCalibrationRadioButton.Location = new Point(43, 52);
            defaultCalibrationRadioButton.Name = "defaultCalibrationRadioButton";
            defaultCalibrationRadioButton.Size = new Size(136, 17);
            defaultCalibrationRadioButton.TabIndex = 27;
            defaultCalibrationRadioButton.Text = "Use default coefficients";
            defaultCalibrationRadioButton.UseVisualStyleBackColor = true;
            defaultCalibrationRadioButton.CheckedChanged += OnCalibrationTypeRadioButtonCheckedChanged;
            // 
            // calibrateManuallyRadioButton
            // 
            calibrateManuallyRadioButton.AutoSize = true;
            calibrateManuallyRadioButton.Checked = true;
            calibrateManuallyRadioButton.Location = new Point(43, 29);
            calibrateManuallyRadioButton.Name = "calibrateManuallyRadioButton";
            calibrateManuallyRadioButton.Size = new Size(110, 17);
            calibrateManuallyRadioButton.TabIndex = 28;
            calibrateManuallyRadioButton.TabStop = true;
            calibrateManuallyRadioButton.Text = "Calibrate manually";
            calibrateManuallyRadioButton.UseVisualStyleBackColor = true;
            calibrateManuallyRadioButton.CheckedChanged += OnCalibrationTypeRadioButtonCheckedChanged;
            // 
            // calibrationLabel
            // 
            calibrationLabel.AutoSize = true;
            calibrationLabel.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(238)));
            calibrationLabel.Location = new Point(40, 0);
            calibrationLabel.Margin = new Padding(0, 0, 3, 10);
            calibrationLabel.Name = "calibrationLabel";
            calibrationLabel.Size = new Size(120, 16);
            calibrationLabel.TabIndex = 26;
            calibrationLabel.Text = "Calibration Type";
            // 
            // referenceLevelLabel
            // 
            referenceLevelLabel.AutoSize = true;
            referenceLevelLabel.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(238)));
            referenceLevelLabel.Location = new Point(40, 99);
            referenceLevelLabel.Margin = new Padding(0, 0, 3, 10);
            referenceLevelLabel.Name = "referenceLevelLabel";
            referenceLevelLabel.Size = new Size(125, 16);
            referenceLevelLabel.TabIndex = 29;
            referenceLevelLabel.Text = "Reference Level";
            // 
            // referenceLevelValueLabel
            // 
            referenceLevelValueLabel.AutoSize = true;
            referenceLevelValueLabel.Location = new Point(40, 125);
            referenceLevelValueLabel.Name = "referenceLevelValueLabel";
            referenceLevelValueLabel.Size = new Size(37, 13);
            referenceLevelValueLabel.TabIndex = 30;
            referenceLevelValueLabel.Text = "Value:";
            // 
            // coefficientLabel
            // 
            coefficientLabel.AutoSize = true;
            coefficientLabel.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(238)));
            coefficientLabel.Location = new Point(40, 193);
            coefficientLabel.Margin = new Padding(0, 0, 3, 10);
            coefficientLabel.Name = "coefficientLabel";
            coefficientLabel.Size = new Size(85, 16);
            coefficientLabel.TabIndex = 31;
            coefficientLabel.Text = "Coefficient";
            // 
            // defaultCoefficientLabel
            // 
            defaultCoefficientLabel.AutoSize = true;
            defaultCoefficientLabel.Location = new Point(40, 244);
            defaultCoefficientLabel.Name = "defaultCoefficientLabel";
            defaultCoefficientLabel.Size = new Size(44, 13);
            defaultCoefficientLabel.TabIndex = 32;
            defaultCoefficientLabel.Text = "Default:";
            // 
            // minimumCoefficientLabel
            // 
            minimumCoefficientLabel.AutoSize = true;
            minimumCoefficientLabel.Location = new Point(40, 270);
            minimumCoefficientLabel.Name = "minimumCoefficientLabel";
            minimumCoefficientLabel.Size = new Size(51, 13);
            minimumCoefficientLabel.TabIndex = 33;
            minimumCoefficientLabel.Text = "Minimum:";
            // 
            // maximumCoefficientLabel
            // 
            maximumCoefficientLabel.AutoSize = true;
            maximumCoefficientLabel.Location = new Point(40, 296);
            maximumCoefficientLabel.Name = "maximumCoefficientLabel";
            maximumCoefficientLabel.Size = new Size(54, 13);
            maximumCoefficientLabel.TabIndex = 34;
            maximumCoefficientLabel.Text = "Maximum:";
            // 
            // sensorValuesLabel
            // 
            sensorValuesLabel.AutoSize = true;
            sensorValuesLabel.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(238)));
            sensorValuesLabel.Location = new Point(40, 344);
            sensorValuesLabel.Margin = new Padding(0, 0, 3, 10);
            sensorValuesLabel.Name = "sensorValuesLabel";
            sensorValuesLabel.Size = new Size(152, 16);
            sensorValuesLabel.TabIndex = 36;
            sensorValuesLabel.Text = "Other Sensor Values";
            // 
            // adCountValueLabel
            // 
            adCountValueLabel.AutoSize = true;
            adCountValueLabel.Location = new Point(40, 370);
            adCountValueLabel.Name = "adCountValueLabel";
            adCountValueLabel.Size = new Size(56, 13);
            adCountValueLabel.TabIndex = 37;
            adCountValueLabel.Text = "AD Count:";
            // 
            // defaultReferenceLevelLabel
            // 
            defaultReferenceLevelLabel.AutoSize = true;
            defaultReferenceLevelLabel.Location = new Point(40, 150);
            defaultReferenceLevelLabel.Name = "defaultReferenceLevelLabel";
            defaultReferenceLevelLabel.Size = new Size(44, 13);
            defaultReferenceLevelLabel.TabIndex = 43;
            defaultReferenceLevelLabel.Text = "Default:";
            // 
            // coefficientValueLabel
            // 
            coefficientValueLabel.AutoSize = true;
            coefficientValueLabel.Location = new Point(40, 218);
            coefficientValueLabel.Name = "coefficientValueLabel";
            coefficientValueLabel.Size = new Size(37, 13);
            coefficientValueLabel.TabIndex = 45;
            coefficientValueLabel.Text = "Value:";
            // 
            // luminanceLabel
            // 
            luminanceLabel.AutoSize = true;
            luminanceLabel.Location = new Point(40, 396);
            luminanceLabel.Name = "luminanceLabel";
            luminanceLabel.Size = new Size(62, 13);
            luminanceLabel.TabIndex = 49;
            luminanceLabel.Text = "Luminance:";
            // 
            // channel1Label
            // 
            channel1Label.AutoSize = true;
            channel1Label.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(238)));
            channel1Label.Location = new Point(323, 99);
            channel1Label.Margin = new Padding(0, 0, 3, 10);
            channel1Label.Name = "channel1Label";
            channel1Label.Size = new Size(78, 16);
            channel1Label.TabIndex = 52;
            channel1Label.Text = "Channel 1";
            // 
            // channel0Label
            // 
            channel0Label.AutoSize = true;
            channel0Label.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(238)));
            channel0Label.Location = new Point(204, 99);
            channel0Label.Margin = new Padding(0, 0, 3, 10);
            channel0Label.Name = "channel0Label";
            channel0Label.Size = new Size(78, 16);
            channel0Label.TabIndex = 51;
            channel0Label.Text = "Channel 0";
            // 
            // coefficientChannel1PictureBox
            // 
            coefficientChannel1PictureBox.Image = Resources.Success;
            coefficientChannel1PictureBox.Location = new Point(417, 214);
            coefficientChannel1PictureBox.Name = "coefficientChannel1PictureBox";
            coefficientChannel1PictureBox.Size = new Size(22, 20);
            coefficientChannel1PictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            coefficientChannel1PictureBox.TabIndex = 61;
            coefficientChannel1PictureBox.TabStop = false;
            coefficientChannel1PictureBox.Visible = false;
            // 
            // coefficientChannel0PictureBox
            // 
            coefficientChannel0PictureBox.Image = Resources.Success;
            coefficientChannel0PictureBox.Location = new Point(298, 214);
            coefficientChannel0PictureBox.Name = "coefficientChannel0PictureBox";
            coefficientChannel0PictureBox.Size = new Size(22, 20);
            coefficientChannel0PictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            coefficientChannel0PictureBox.TabIndex = 62;
            coefficientChannel0PictureBox.TabStop = false;
            coefficientChannel0PictureBox.Visible = false;
            // 
            // coefficientValueChannel0Numeric
            // 
            coefficientValueChannel0Numeric.DecimalPlaces = 4;
            coefficientValueChannel0Numeric.Enabled = false;
            coefficientValueChannel0Numeric.Location = new Point(207, 216);
            coefficientValueChannel0Numeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            coefficientValueChannel0Numeric.Name = "coefficientValueChannel0Numeric";
            coefficientValueChannel0Numeric.ReadOnly = true;
            coefficientValueChannel0Numeric.Size = new Size(85, 20);
            coefficientValueChannel0Numeric.TabIndex = 38;
            coefficientValueChannel0Numeric.TextAlign = HorizontalAlignment.Right;
            coefficientValueChannel0Numeric.UpDownAlign = LeftRightAlignment.Left;
            coefficientValueChannel0Numeric.UpDownVisible = false;
            // 
            // coefficientMinimumChannel0Numeric
            // 
            coefficientMinimumChannel0Numeric.DecimalPlaces = 4;
            coefficientMinimumChannel0Numeric.Enabled = false;
            coefficientMinimumChannel0Numeric.Location = new Point(207, 268);
            coefficientMinimumChannel0Numeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            coefficientMinimumChannel0Numeric.Name = "coefficientMinimumChannel0Numeric";
            coefficientMinimumChannel0Numeric.ReadOnly = true;
            coefficientMinimumChannel0Numeric.Size = new Size(85, 20);
            coefficientMinimumChannel0Numeric.TabIndex = 39;
            coefficientMinimumChannel0Numeric.TextAlign = HorizontalAlignment.Right;
            coefficientMinimumChannel0Numeric.UpDownAlign = LeftRightAlignment.Left;
            coefficientMinimumChannel0Numeric.UpDownVisible = false;
            // 
            // coefficientMaximumChannel0Numeric
            // 
            coefficientMaximumChannel0Numeric.DecimalPlaces = 4;
            coefficientMaximumChannel0Numeric.Enabled = false;
            coefficientMaximumChannel0Numeric.Location = new Point(207, 294);
            coefficientMaximumChannel0Numeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            coefficientMaximumChannel0Numeric.Name = "coefficientMaximumChannel0Numeric";
            coefficientMaximumChannel0Numeric.ReadOnly = true;
            coefficientMaximumChannel0Numeric.Size = new Size(85, 20);
            coefficientMaximumChannel0Numeric.TabIndex = 40;
            coefficientMaximumChannel0Numeric.TextAlign = HorizontalAlignment.Right;
            coefficientMaximumChannel0Numeric.UpDownAlign = LeftRightAlignment.Left;
            coefficientMaximumChannel0Numeric.UpDownVisible = false;
            // 
            // adCountChannel0Numeric
            // 
            adCountChannel0Numeric.Enabled = false;
            adCountChannel0Numeric.Location = new Point(207, 368);
            adCountChannel0Numeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            adCountChannel0Numeric.Name = "adCountChannel0Numeric";
            adCountChannel0Numeric.ReadOnly = true;
            adCountChannel0Numeric.Size = new Size(85, 20);
            adCountChannel0Numeric.TabIndex = 41;
            adCountChannel0Numeric.TextAlign = HorizontalAlignment.Right;
            adCountChannel0Numeric.UpDownAlign = LeftRightAlignment.Left;
            adCountChannel0Numeric.UpDownVisible = false;
            // 
            // referenceLevelChannel0Numeric
            // 
            referenceLevelChannel0Numeric.Location = new Point(207, 123);
            referenceLevelChannel0Numeric.Maximum = new decimal(new int[] { 32767, 0, 0, 0 });
            referenceLevelChannel0Numeric.Name = "referenceLevelChannel0Numeric";
            referenceLevelChannel0Numeric.Size = new Size(85, 20);
            referenceLevelChannel0Numeric.TabIndex = 42;
            referenceLevelChannel0Numeric.TextAlign = HorizontalAlignment.Right;
            referenceLevelChannel0Numeric.UpDownAlign = LeftRightAlignment.Left;
            referenceLevelChannel0Numeric.UpDownVisible = false;
            // 
            // defaultReferenceLevelChannel0Numeric
            // 
            defaultReferenceLevelChannel0Numeric.Enabled = false;
            defaultReferenceLevelChannel0Numeric.Location = new Point(207, 148);
            defaultReferenceLevelChannel0Numeric.Maximum = new decimal(new int[] { 32767, 0, 0, 0 });
            defaultReferenceLevelChannel0Numeric.Name = "defaultReferenceLevelChannel0Numeric";
            defaultReferenceLevelChannel0Numeric.ReadOnly = true;
            defaultReferenceLevelChannel0Numeric.Size = new Size(85, 20);
            defaultReferenceLevelChannel0Numeric.TabIndex = 44;
            defaultReferenceLevelChannel0Numeric.TextAlign = HorizontalAlignment.Right;
            defaultReferenceLevelChannel0Numeric.UpDownAlign = LeftRightAlignment.Left;
            defaultReferenceLevelChannel0Numeric.UpDownVisible = false;
            // 
            // defaultCoefficientChannel0Numeric
            // 
            defaultCoefficientChannel0Numeric.DecimalPlaces = 4;
            defaultCoefficientChannel0Numeric.Enabled = false;
            defaultCoefficientChannel0Numeric.Location = new Point(207, 242);
            defaultCoefficientChannel0Numeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            defaultCoefficientChannel0Numeric.Name = "defaultCoefficientChannel0Numeric";
            defaultCoefficientChannel0Numeric.ReadOnly = true;
            defaultCoefficientChannel0Numeric.Size = new Size(85, 20);
            defaultCoefficientChannel0Numeric.TabIndex = 46;
            defaultCoefficientChannel0Numeric.TextAlign = HorizontalAlignment.Right;
            defaultCoefficientChannel0Numeric.UpDownAlign = LeftRightAlignment.Left;
            defaultCoefficientChannel0Numeric.UpDownVisible = false;
            // 
            // luminanceNumeric
            // 
            luminanceNumeric.Enabled = false;
            luminanceNumeric.Location = new Point(207, 394);
            luminanceNumeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            luminanceNumeric.Name = "luminanceNumeric";
            luminanceNumeric.ReadOnly = true;
            luminanceNumeric.Size = new Size(204, 20);
            luminanceNumeric.TabIndex = 50;
            luminanceNumeric.TextAlign = HorizontalAlignment.Right;
            luminanceNumeric.UpDownAlign = LeftRightAlignment.Left;
            luminanceNumeric.UpDownVisible = false;
            // 
            // referenceLevelChannel1Numeric
            // 
            referenceLevelChannel1Numeric.Location = new Point(326, 123);
            referenceLevelChannel1Numeric.Maximum = new decimal(new int[] { 32767, 0, 0, 0 });
            referenceLevelChannel1Numeric.Name = "referenceLevelChannel1Numeric";
            referenceLevelChannel1Numeric.Size = new Size(85, 20);
            referenceLevelChannel1Numeric.TabIndex = 53;
            referenceLevelChannel1Numeric.TextAlign = HorizontalAlignment.Right;
            referenceLevelChannel1Numeric.UpDownAlign = LeftRightAlignment.Left;
            referenceLevelChannel1Numeric.UpDownVisible = false;
            // 
            // defaultReferenceLevelChannel1Numeric
            // 
            defaultReferenceLevelChannel1Numeric.Enabled = false;
            defaultReferenceLevelChannel1Numeric.Location = new Point(326, 148);
            defaultReferenceLevelChannel1Numeric.Maximum = new decimal(new int[] { 32767, 0, 0, 0 });
            defaultReferenceLevelChannel1Numeric.Name = "defaultReferenceLevelChannel1Numeric";
            defaultReferenceLevelChannel1Numeric.ReadOnly = true;
            defaultReferenceLevelChannel1Numeric.Size = new Size(85, 20);
            defaultReferenceLevelChannel1Numeric.TabIndex = 54;
            defaultReferenceLevelChannel1Numeric.TextAlign = HorizontalAlignment.Right;
            defaultReferenceLevelChannel1Numeric.UpDownAlign = LeftRightAlignment.Left;
            defaultReferenceLevelChannel1Numeric.UpDownVisible = false;
            // 
            // coefficientValueChannel1Numeric
            // 
            coefficientValueChannel1Numeric.DecimalPlaces = 4;
            coefficientValueChannel1Numeric.Enabled = false;
            coefficientValueChannel1Numeric.Location = new Point(326, 216);
            coefficientValueChannel1Numeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            coefficientValueChannel1Numeric.Name = "coefficientValueChannel1Numeric";
            coefficientValueChannel1Numeric.ReadOnly = true;
            coefficientValueChannel1Numeric.Size = new Size(85, 20);
            coefficientValueChannel1Numeric.TabIndex = 55;
            coefficientValueChannel1Numeric.TextAlign = HorizontalAlignment.Right;
            coefficientValueChannel1Numeric.UpDownAlign = LeftRightAlignment.Left;
            coefficientValueChannel1Numeric.UpDownVisible = false;
            // 
            // defaultCoefficientChannel1Numeric
            // 
            defaultCoefficientChannel1Numeric.DecimalPlaces = 4;
            defaultCoefficientChannel1Numeric.Enabled = false;
            defaultCoefficientChannel1Numeric.Location = new Point(326, 242);
            defaultCoefficientChannel1Numeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            defaultCoefficientChannel1Numeric.Name = "defaultCoefficientChannel1Numeric";
            defaultCoefficientChannel1Numeric.ReadOnly = true;
            defaultCoefficientChannel1Numeric.Size = new Size(85, 20);
            defaultCoefficientChannel1Numeric.TabIndex = 56;
            defaultCoefficientChannel1Numeric.TextAlign = HorizontalAlignment.Right;
            defaultCoefficientChannel1Numeric.UpDownAlign = LeftRightAlignment.Left;
            defaultCoefficientChannel1Numeric.UpDownVisible = false;
            // 
            // coefficientMinimumChannel1Numeric
            // 
            coefficientMinimumChannel1Numeric.DecimalPlaces = 4;
            coefficientMinimumChannel1Numeric.Enabled = false;
            coefficientMinimumChannel1Numeric.Location = new Point(326, 268);
            coefficientMinimumChannel1Numeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            coefficientMinimumChannel1Numeric.Name = "coefficientMinimumChannel1Numeric";
            coefficientMinimumChannel1Numeric.ReadOnly = true;
            coefficientMinimumChannel1Numeric.Size = new Size(85, 20);
            coefficientMinimumChannel1Numeric.TabIndex = 57;
            coefficientMinimumChannel1Numeric.TextAlign = HorizontalAlignment.Right;
            coefficientMinimumChannel1Numeric.UpDownAlign = LeftRightAlignment.Left;
            coefficientMinimumChannel1Numeric.UpDownVisible = false;
            // 
            // coefficientMaximumChannel1Numeric
            // 
            coefficientMaximumChannel1Numeric.DecimalPlaces = 4;
            coefficientMaximumChannel1Numeric.Enabled = false;
            coefficientMaximumChannel1Numeric.Location = new Point(326, 294);
            coefficientMaximumChannel1Numeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            coefficientMaximumChannel1Numeric.Name = "coefficientMaximumChannel1Numeric";
            coefficientMaximumChannel1Numeric.ReadOnly = true;
            coefficientMaximumChannel1Numeric.Size = new Size(85, 20);
            coefficientMaximumChannel1Numeric.TabIndex = 58;
            coefficientMaximumChannel1Numeric.TextAlign = HorizontalAlignment.Right;
            coefficientMaximumChannel1Numeric.UpDownAlign = LeftRightAlignment.Left;
            coefficientMaximumChannel1Numeric.UpDownVisible = false;
            // 
            // adCountChannel1Numeric
            // 
            adCountChannel1Numeric.Enabled = false;
            adCountChannel1Numeric.Location = new Point(326, 368);
            adCountChannel1Numeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            adCountChannel1Numeric.Name = "adCountChannel1Numeric";
            adCountChannel1Numeric.ReadOnly = true;
            adCountChannel1Numeric.Size = new Size(85, 20);
            adCountChannel1Numeric.TabIndex = 60;
            adCountChannel1Numeric.TextAlign = HorizontalAlignment.Right;
            adCountChannel1Numeric.UpDownAlign = LeftRightAlignment.Left;
            adCountChannel1Numeric.UpDownVisible = false;
            // 
            // GreymonSensorCalibrationControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(coefficientChannel0PictureBox);
            Controls.Add(coefficientChannel1PictureBox);
            Controls.Add(adCountChannel1Numeric);
            Controls.Add(coefficientMaximumChannel1Numeric);
            Controls.Add(coefficientMinimumChannel1Numeric);
            Controls.Add(defaultCoefficientChannel1Numeric);
            Controls.Add(coefficientValueChannel1Numeric);
            Controls.Add(defaultReferenceLevelChannel1Numeric);
            Controls.Add(referenceLevelChannel1Numeric);
            Controls.Add(channel1Label);
            Controls.Add(channel0Label);
            Controls.Add(luminanceNumeric);
            Controls.Add(luminanceLabel);
            Controls.Add(defaultCoefficientChannel0Numeric);
            Controls.Add(coefficientValueLabel);
            Controls.Add(defaultReferenceLevelChannel0Numeric);
            Controls.Add(defaultReferenceLevelLabel);
            Controls.Add(referenceLevelChannel0Numeric);
            Controls.Add(adCountChannel0Numeric);
            Controls.Add(coefficientMaximumChannel0Numeric);
            Controls.Add(coefficientMinimumChannel0Numeric);
            Controls.Add(coefficientValueChannel0Numeric);
            Controls.Add(adCountValueLabel);
            Controls.Add(sensorValuesLabel);
            Controls.Add(maximumCoefficientLabel);
            Controls.Add(minimumCoefficientLabel);
            Controls.Add(defaultCoefficientLabel);
            Controls.Add(coefficientLabel);
            Controls.Add(referenceLevelValueLabel);
            Controls.Add(referenceLevelLabel);
            Controls.Add(calibrateManuallyRadioButton);
            Controls.Add(defaultCalibrationRadioButton);
            Controls.Add(calibrationLabel);
            Name = "GreymonSensorCalibrationControl";
            Size = new Size(451, 420);
            ((ISupportInitialize)coefficientChannel1PictureBox).EndInit();
            ((ISupportInitialize)coefficientChannel0PictureBox).EndInit();
            ((ISupportInitialize)coefficientValueChannel0Numeric).EndInit();
            ((ISupportInitialize)coefficientMinimumChannel0Numeric).EndInit();
            ((ISupportInitialize)coefficientMaximumChannel0Numeric).EndInit();
            ((ISupportInitialize)adCountChannel0Numeric).EndInit();
            ((ISupportInitialize)referenceLevelChannel0Numeric).EndInit();
            ((ISupportInitialize)defaultReferenceLevelChannel0Numeric).EndInit();
            ((ISupportInitialize)defaultCoefficientChannel0Numeric).EndInit();
            ((ISupportInitialize)luminanceNumeric).EndInit();
            ((ISupportInitialize)referenceLevelChannel1Numeric).EndInit();
            ((ISupportInitialize)defaultReferenceLevelChannel1Numeric).EndInit();
            ((ISupportInitialize)coefficientValueChannel1Numeric).EndInit();
            ((ISupportInitialize)defaultCoefficientChannel1Numeric).EndInit();
            ((ISupportInitialize)coefficientMinimumChannel1Numeric).EndInit();
            ((ISupportInitialize)coefficientMaximumChannel1Numeric).EndInit();
            ((ISupportInitialize)adCountChannel1Numeric).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
