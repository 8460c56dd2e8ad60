/*
 * Shows calibration data for a Charlie ambient light sensor in read-only numeric boxes and lets
 * the user choose between pull-up resistor and light sensor calibration. UpdateConfiguration loads
 * the defaults and limits, and UpdateParameters then loads the measured values. The Correction and
 * Coefficient setters compare each new value with the limits on display at that moment and pick a
 * Success or Failed icon. Limits must therefore be loaded before parameters. Every control access
 * goes through InvokeIfNeeded. The two radio groups enable or disable the panels and raise
 * CalibrationChanged with the current target and type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Model;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Properties;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Tools;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Controls
{
    /// <summary>
    /// User control for Charlie sensor calibration
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    internal class CharlieSensorCalibrationControl : UserControl, ICharlieSensorCalibrationControl
    {
        #region DESIGNER

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel;
        private Panel calibrationTargetPanel;
        private Panel sensorCalibrationPanel;
        private Panel resistorCalibrationPanel;
        private RadioButton resistorCalibrationRadioButton;
        private RadioButton ambientLightSensorCalibrationRadioButton;
        private Label calibrationLabel;
        private PictureBox correctionPictureBox;
        private Label correctionValueLabel;
        private CareSuiteNumericUpDown correctionMaximumNumeric;
        private CareSuiteNumericUpDown correctionMinimumNumeric;
        private CareSuiteNumericUpDown correctionValueNumeric;
        private Label maximumCorrectionLabel;
        private Label minimumCorrectionLabel;
        private Label correctionLabel;
        private PictureBox coefficientPictureBox;
        private CareSuiteNumericUpDown luminanceNumeric;
        private Label luminanceLabel;
        private Label startLevelLabel;
        private CareSuiteNumericUpDown startLevelNumeric;
        private CareSuiteNumericUpDown defaultCoefficientNumeric;
        private Label coefficientValueLabel;
        private CareSuiteNumericUpDown defaultReferenceLevelNumeric;
        private Label defaultReferenceLevelLabel;
        private CareSuiteNumericUpDown referenceLevelNumeric;
        private CareSuiteNumericUpDown adCountNumeric;
        private CareSuiteNumericUpDown coefficientMaximumNumeric;
        private CareSuiteNumericUpDown coefficientMinimumNumeric;
        private CareSuiteNumericUpDown coefficientValueNumeric;
        private Label sensorValueLabel;
        private Label sensorValuesLabel;
        private Label maximumCoefficientLabel;
        private Label minimumCoefficientLabel;
        private Label defaultCoefficientLabel;
        private Label coefficientLabel;
        private Label referenceLevelValueLabel;
        private Label referenceLevelLabel;
        private RadioButton calibrateManuallyRadioButton;
        private RadioButton defaultCalibrationRadioButton;
        private Label calibrationTypeLabel;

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
        /// Builds a one-column table: the target choice in row 0, the resistor panel in row 1 and
        /// the sensor panel in row 2. Resistor calibration and manual calibration start checked,
        /// and the sensor panel starts disabled to match. Both icons start hidden. Every numeric
        /// box is read-only, disabled, has no spin buttons and has a Maximum of 99999999. The
        /// coefficient boxes show four decimal places.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new TableLayoutPanel();
            this.calibrationTargetPanel = new Panel();
            this.resistorCalibrationRadioButton = new RadioButton();
            this.ambientLightSensorCalibrationRadioButton = new RadioButton();
            this.calibrationLabel = new Label();
            this.sensorCalibrationPanel = new Panel();
            this.coefficientPictureBox = new PictureBox();
            this.luminanceLabel = new Label();
            this.startLevelLabel = new Label();
            this.coefficientValueLabel = new Label();
            this.defaultReferenceLevelLabel = new Label();
            this.sensorValueLabel = new Label();
            this.sensorValuesLabel = new Label();
            this.maximumCoefficientLabel = new Label();
            this.minimumCoefficientLabel = new Label();
            this.defaultCoefficientLabel = new Label();
            this.coefficientLabel = new Label();
            this.referenceLevelValueLabel = new Label();
            this.referenceLevelLabel = new Label();
            this.calibrateManuallyRadioButton = new RadioButton();
            this.defaultCalibrationRadioButton = new RadioButton();
            this.calibrationTypeLabel = new Label();
            this.resistorCalibrationPanel = new Panel();
            this.correctionPictureBox = new PictureBox();
            this.correctionValueLabel = new Label();
            this.maximumCorrectionLabel = new Label();
            this.minimumCorrectionLabel = new Label();
            this.correctionLabel = new Label();
            this.luminanceNumeric = new CareSuiteNumericUpDown();
            this.startLevelNumeric = new CareSuiteNumericUpDown();
            this.defaultCoefficientNumeric = new CareSuiteNumericUpDown();
            this.defaultReferenceLevelNumeric = new CareSuiteNumericUpDown();
            this.referenceLevelNumeric = new CareSuiteNumericUpDown();
            this.adCountNumeric = new CareSuiteNumericUpDown();
            this.coefficientMaximumNumeric = new CareSuiteNumericUpDown();
            this.coefficientMinimumNumeric = new CareSuiteNumericUpDown();
            this.coefficientValueNumeric = new CareSuiteNumericUpDown();
            this.correctionMaximumNumeric = new CareSuiteNumericUpDown();
            this.correctionMinimumNumeric = new CareSuiteNumericUpDown();
            this.correctionValueNumeric = new CareSuiteNumericUpDown();
            this.tableLayoutPanel.SuspendLayout();
            this.calibrationTargetPanel.SuspendLayout();
            this.sensorCalibrationPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.coefficientPictureBox)).BeginInit();
            this.resistorCalibrationPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.correctionPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luminanceNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startLevelNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultCoefficientNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultReferenceLevelNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.referenceLevelNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.adCountNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coefficientMaximumNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coefficientMinimumNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coefficientValueNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.correctionMaximumNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.correctionMinimumNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.correctionValueNumeric)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.calibrationTargetPanel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.sensorCalibrationPanel, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.resistorCalibrationPanel, 0, 1);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.Size = new Size(349, 615);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // calibrationTargetPanel
            // 
            this.calibrationTargetPanel.Controls.Add(this.resistorCalibrationRadioButton);
            this.calibrationTargetPanel.Controls.Add(this.ambientLightSensorCalibrationRadioButton);
            this.calibrationTargetPanel.Controls.Add(this.calibrationLabel);
            this.calibrationTargetPanel.Dock = DockStyle.Fill;
            this.calibrationTargetPanel.Location = new Point(3, 3);
            this.calibrationTargetPanel.Name = "calibrationTargetPanel";
            this.calibrationTargetPanel.Size = new Size(343, 73);
            this.calibrationTargetPanel.TabIndex = 0;
            // 
            // resistorCalibrationRadioButton
            // 
            this.resistorCalibrationRadioButton.AutoSize = true;
            this.resistorCalibrationRadioButton.Checked = true;
            this.resistorCalibrationRadioButton.Location = new Point(43, 29);
            this.resistorCalibrationRadioButton.Name = "resistorCalibrationRadioButton";
            this.resistorCalibrationRadioButton.Size = new Size(144, 17);
            this.resistorCalibrationRadioButton.TabIndex = 31;
            this.resistorCalibrationRadioButton.TabStop = true;
            this.resistorCalibrationRadioButton.Text = "Pull up resistor calibration";
            this.resistorCalibrationRadioButton.UseVisualStyleBackColor = true;
            this.resistorCalibrationRadioButton.CheckedChanged += new EventHandler(this.OnCalibrationTargetRadioButtonCheckedChanged);
            // 
            // ambientLightSensorCalibrationRadioButton
            // 
            this.ambientLightSensorCalibrationRadioButton.AutoSize = true;
            this.ambientLightSensorCalibrationRadioButton.Location = new Point(43, 52);
            this.ambientLightSensorCalibrationRadioButton.Name = "ambientLightSensorCalibrationRadioButton";
            this.ambientLightSensorCalibrationRadioButton.Size = new Size(170, 17);
            this.ambientLightSensorCalibrationRadioButton.TabIndex = 30;
            this.ambientLightSensorCalibrationRadioButton.Text = "Ambient light sensor calibration";
            this.ambientLightSensorCalibrationRadioButton.UseVisualStyleBackColor = true;
            this.ambientLightSensorCalibrationRadioButton.CheckedChanged += new EventHandler(this.OnCalibrationTargetRadioButtonCheckedChanged);
            // 
            // calibrationLabel
            // 
            this.calibrationLabel.AutoSize = true;
            this.calibrationLabel.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(238)));
            this.calibrationLabel.Location = new Point(40, 0);
            this.calibrationLabel.Margin = new Padding(0, 0, 3, 10);
            this.calibrationLabel.Name = "calibrationLabel";
            this.calibrationLabel.Size = new Size(84, 16);
            this.calibrationLabel.TabIndex = 29;
            this.calibrationLabel.Text = "Calibration";
            // 
            // sensorCalibrationPanel
            // 
            this.sensorCalibrationPanel.Controls.Add(this.coefficientPictureBox);
            this.sensorCalibrationPanel.Controls.Add(this.luminanceNumeric);
            this.sensorCalibrationPanel.Controls.Add(this.luminanceLabel);
            this.sensorCalibrationPanel.Controls.Add(this.startLevelLabel);
            this.sensorCalibrationPanel.Controls.Add(this.startLevelNumeric);
            this.sensorCalibrationPanel.Controls.Add(this.defaultCoefficientNumeric);
            this.sensorCalibrationPanel.Controls.Add(this.coefficientValueLabel);
            this.sensorCalibrationPanel.Controls.Add(this.defaultReferenceLevelNumeric);
            this.sensorCalibrationPanel.Controls.Add(this.defaultReferenceLevelLabel);
            this.sensorCalibrationPanel.Controls.Add(this.referenceLevelNumeric);
            this.sensorCalibrationPanel.Controls.Add(this.adCountNumeric);
            this.sensorCalibrationPanel.Controls.Add(this.coefficientMaximumNumeric);
            this.sensorCalibrationPanel.Controls.Add(this.coefficientMinimumNumeric);
            this.sensorCalibrationPanel.Controls.Add(this.coefficientValueNumeric);
            this.sensorCalibrationPanel.Controls.Add(this.sensorValueLabel);
            this.sensorCalibrationPanel.Controls.Add(this.sensorValuesLabel);
            this.sensorCalibrationPanel.Controls.Add(this.maximumCoefficientLabel);
            this.sensorCalibrationPanel.Controls.Add(this.minimumCoefficientLabel);
            this.sensorCalibrationPanel.Controls.Add(this.defaultCoefficientLabel);
            this.sensorCalibrationPanel.Controls.Add(this.coefficientLabel);
            this.sensorCalibrationPanel.Controls.Add(this.referenceLevelValueLabel);
            this.sensorCalibrationPanel.Controls.Add(this.referenceLevelLabel);
            this.sensorCalibrationPanel.Controls.Add(this.calibrateManuallyRadioButton);
            this.sensorCalibrationPanel.Controls.Add(this.defaultCalibrationRadioButton);
            this.sensorCalibrationPanel.Controls.Add(this.calibrationTypeLabel);
            this.sensorCalibrationPanel.Dock = DockStyle.Fill;
            this.sensorCalibrationPanel.Enabled = false;
            this.sensorCalibrationPanel.Location = new Point(3, 193);
            this.sensorCalibrationPanel.Name = "sensorCalibrationPanel";
            this.sensorCalibrationPanel.Size = new Size(343, 419);
            this.sensorCalibrationPanel.TabIndex = 1;
            // 
            // coefficientPictureBox
            // 
            this.coefficientPictureBox.Image = Resources.Success;
            this.coefficientPictureBox.Location = new Point(298, 200);
            this.coefficientPictureBox.Name = "coefficientPictureBox";
            this.coefficientPictureBox.Size = new Size(22, 20);
            this.coefficientPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            this.coefficientPictureBox.TabIndex = 87;
            this.coefficientPictureBox.TabStop = false;
            this.coefficientPictureBox.Visible = false;
            // 
            // luminanceLabel
            // 
            this.luminanceLabel.AutoSize = true;
            this.luminanceLabel.Location = new Point(40, 398);
            this.luminanceLabel.Name = "luminanceLabel";
            this.luminanceLabel.Size = new Size(62, 13);
            this.luminanceLabel.TabIndex = 85;
            this.luminanceLabel.Text = "Luminance:";
            // 
            // startLevelLabel
            // 
            this.startLevelLabel.AutoSize = true;
            this.startLevelLabel.Location = new Point(40, 346);
            this.startLevelLabel.Name = "startLevelLabel";
            this.startLevelLabel.Size = new Size(61, 13);
            this.startLevelLabel.TabIndex = 84;
            this.startLevelLabel.Text = "Start Level:";
            // 
            // coefficientValueLabel
            // 
            this.coefficientValueLabel.AutoSize = true;
            this.coefficientValueLabel.Location = new Point(40, 204);
            this.coefficientValueLabel.Name = "coefficientValueLabel";
            this.coefficientValueLabel.Size = new Size(37, 13);
            this.coefficientValueLabel.TabIndex = 81;
            this.coefficientValueLabel.Text = "Value:";
            // 
            // defaultReferenceLevelLabel
            // 
            this.defaultReferenceLevelLabel.AutoSize = true;
            this.defaultReferenceLevelLabel.Location = new Point(40, 146);
            this.defaultReferenceLevelLabel.Name = "defaultReferenceLevelLabel";
            this.defaultReferenceLevelLabel.Size = new Size(44, 13);
            this.defaultReferenceLevelLabel.TabIndex = 79;
            this.defaultReferenceLevelLabel.Text = "Default:";
            // 
            // sensorValueLabel
            // 
            this.sensorValueLabel.AutoSize = true;
            this.sensorValueLabel.Location = new Point(40, 372);
            this.sensorValueLabel.Name = "sensorValueLabel";
            this.sensorValueLabel.Size = new Size(96, 13);
            this.sensorValueLabel.TabIndex = 73;
            this.sensorValueLabel.Text = "Sensor value [mV]:";
            // 
            // sensorValuesLabel
            // 
            this.sensorValuesLabel.AutoSize = true;
            this.sensorValuesLabel.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(238)));
            this.sensorValuesLabel.Location = new Point(40, 320);
            this.sensorValuesLabel.Margin = new Padding(0, 0, 3, 10);
            this.sensorValuesLabel.Name = "sensorValuesLabel";
            this.sensorValuesLabel.Size = new Size(152, 16);
            this.sensorValuesLabel.TabIndex = 72;
            this.sensorValuesLabel.Text = "Other Sensor Values";
            // 
            // maximumCoefficientLabel
            // 
            this.maximumCoefficientLabel.AutoSize = true;
            this.maximumCoefficientLabel.Location = new Point(40, 282);
            this.maximumCoefficientLabel.Name = "maximumCoefficientLabel";
            this.maximumCoefficientLabel.Size = new Size(54, 13);
            this.maximumCoefficientLabel.TabIndex = 71;
            this.maximumCoefficientLabel.Text = "Maximum:";
            // 
            // minimumCoefficientLabel
            // 
            this.minimumCoefficientLabel.AutoSize = true;
            this.minimumCoefficientLabel.Location = new Point(40, 256);
            this.minimumCoefficientLabel.Name = "minimumCoefficientLabel";
            this.minimumCoefficientLabel.Size = new Size(51, 13);
            this.minimumCoefficientLabel.TabIndex = 70;
            this.minimumCoefficientLabel.Text = "Minimum:";
            // 
            // defaultCoefficientLabel
            // 
            this.defaultCoefficientLabel.AutoSize = true;
            this.defaultCoefficientLabel.Location = new Point(40, 230);
            this.defaultCoefficientLabel.Name = "defaultCoefficientLabel";
            this.defaultCoefficientLabel.Size = new Size(44, 13);
            this.defaultCoefficientLabel.TabIndex = 69;
            this.defaultCoefficientLabel.Text = "Default:";
            // 
            // coefficientLabel
            // 
            this.coefficientLabel.AutoSize = true;
            this.coefficientLabel.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(238)));
            this.coefficientLabel.Location = new Point(40, 179);
            this.coefficientLabel.Margin = new Padding(0, 0, 3, 10);
            this.coefficientLabel.Name = "coefficientLabel";
            this.coefficientLabel.Size = new Size(85, 16);
            this.coefficientLabel.TabIndex = 68;
            this.coefficientLabel.Text = "Coefficient";
            // 
            // referenceLevelValueLabel
            // 
            this.referenceLevelValueLabel.AutoSize = true;
            this.referenceLevelValueLabel.Location = new Point(40, 121);
            this.referenceLevelValueLabel.Name = "referenceLevelValueLabel";
            this.referenceLevelValueLabel.Size = new Size(37, 13);
            this.referenceLevelValueLabel.TabIndex = 67;
            this.referenceLevelValueLabel.Text = "Value:";
            // 
            // referenceLevelLabel
            // 
            this.referenceLevelLabel.AutoSize = true;
            this.referenceLevelLabel.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(238)));
            this.referenceLevelLabel.Location = new Point(40, 95);
            this.referenceLevelLabel.Margin = new Padding(0, 0, 3, 10);
            this.referenceLevelLabel.Name = "referenceLevelLabel";
            this.referenceLevelLabel.Size = new Size(125, 16);
            this.referenceLevelLabel.TabIndex = 66;
            this.referenceLevelLabel.Text = "Reference Level";
            // 
            // calibrateManuallyRadioButton
            // 
            this.calibrateManuallyRadioButton.AutoSize = true;
            this.calibrateManuallyRadioButton.Checked = true;
            this.calibrateManuallyRadioButton.Location = new Point(43, 35);
            this.calibrateManuallyRadioButton.Name = "calibrateManuallyRadioButton";
            this.calibrateManuallyRadioButton.Size = new Size(110, 17);
            this.calibrateManuallyRadioButton.TabIndex = 65;
            this.calibrateManuallyRadioButton.TabStop = true;
            this.calibrateManuallyRadioButton.Text = "Calibrate manually";
            this.calibrateManuallyRadioButton.UseVisualStyleBackColor = true;
            this.calibrateManuallyRadioButton.CheckedChanged += new EventHandler(this.OnCalibrationTypeRadioButtonCheckedChanged);
            // 
            // defaultCalibrationRadioButton
            // 
            this.defaultCalibrationRadioButton.AutoSize = true;
            this.defaultCalibrationRadioButton.Location = new Point(43, 58);
            this.defaultCalibrationRadioButton.Name = "defaultCalibrationRadioButton";
            this.defaultCalibrationRadioButton.Size = new Size(131, 17);
            this.defaultCalibrationRadioButton.TabIndex = 64;
            this.defaultCalibrationRadioButton.Text = "Use default coefficient";
            this.defaultCalibrationRadioButton.UseVisualStyleBackColor = true;
            this.defaultCalibrationRadioButton.CheckedChanged += new EventHandler(this.OnCalibrationTypeRadioButtonCheckedChanged);
            // 
            // calibrationTypeLabel
            // 
            this.calibrationTypeLabel.AutoSize = true;
            this.calibrationTypeLabel.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(238)));
            this.calibrationTypeLabel.Location = new Point(40, 6);
            this.calibrationTypeLabel.Margin = new Padding(0, 0, 3, 10);
            this.calibrationTypeLabel.Name = "calibrationTypeLabel";
            this.calibrationTypeLabel.Size = new Size(120, 16);
            this.calibrationTypeLabel.TabIndex = 63;
            this.calibrationTypeLabel.Text = "Calibration Type";
            // 
            // resistorCalibrationPanel
            // 
            this.resistorCalibrationPanel.Controls.Add(this.correctionPictureBox);
            this.resistorCalibrationPanel.Controls.Add(this.correctionValueLabel);
            this.resistorCalibrationPanel.Controls.Add(this.correctionMaximumNumeric);
            this.resistorCalibrationPanel.Controls.Add(this.correctionMinimumNumeric);
            this.resistorCalibrationPanel.Controls.Add(this.correctionValueNumeric);
            this.resistorCalibrationPanel.Controls.Add(this.maximumCorrectionLabel);
            this.resistorCalibrationPanel.Controls.Add(this.minimumCorrectionLabel);
            this.resistorCalibrationPanel.Controls.Add(this.correctionLabel);
            this.resistorCalibrationPanel.Dock = DockStyle.Fill;
            this.resistorCalibrationPanel.Location = new Point(3, 82);
            this.resistorCalibrationPanel.Name = "resistorCalibrationPanel";
            this.resistorCalibrationPanel.Size = new Size(343, 105);
            this.resistorCalibrationPanel.TabIndex = 2;
            // 
            // correctionPictureBox
            // 
            this.correctionPictureBox.Image = Resources.Success;
            this.correctionPictureBox.Location = new Point(298, 27);
            this.correctionPictureBox.Name = "correctionPictureBox";
            this.correctionPictureBox.Size = new Size(22, 20);
            this.correctionPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            this.correctionPictureBox.TabIndex = 70;
            this.correctionPictureBox.TabStop = false;
            this.correctionPictureBox.Visible = false;
            // 
            // correctionValueLabel
            // 
            this.correctionValueLabel.AutoSize = true;
            this.correctionValueLabel.Location = new Point(40, 31);
            this.correctionValueLabel.Name = "correctionValueLabel";
            this.correctionValueLabel.Size = new Size(54, 13);
            this.correctionValueLabel.TabIndex = 69;
            this.correctionValueLabel.Text = "Value [%]:";
            // 
            // maximumCorrectionLabel
            // 
            this.maximumCorrectionLabel.AutoSize = true;
            this.maximumCorrectionLabel.Location = new Point(40, 83);
            this.maximumCorrectionLabel.Name = "maximumCorrectionLabel";
            this.maximumCorrectionLabel.Size = new Size(54, 13);
            this.maximumCorrectionLabel.TabIndex = 65;
            this.maximumCorrectionLabel.Text = "Maximum:";
            // 
            // minimumCorrectionLabel
            // 
            this.minimumCorrectionLabel.AutoSize = true;
            this.minimumCorrectionLabel.Location = new Point(40, 57);
            this.minimumCorrectionLabel.Name = "minimumCorrectionLabel";
            this.minimumCorrectionLabel.Size = new Size(51, 13);
            this.minimumCorrectionLabel.TabIndex = 64;
            this.minimumCorrectionLabel.Text = "Minimum:";
            // 
            // correctionLabel
            // 
            this.correctionLabel.AutoSize = true;
            this.correctionLabel.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(238)));
            this.correctionLabel.Location = new Point(40, 5);
            this.correctionLabel.Margin = new Padding(0, 0, 3, 10);
            this.correctionLabel.Name = "correctionLabel";
            this.correctionLabel.Size = new Size(199, 16);
            this.correctionLabel.TabIndex = 63;
            this.correctionLabel.Text = "Pull Up Resistor Correction";
            // 
            // luminanceNumeric
            // 
            this.luminanceNumeric.Enabled = false;
            this.luminanceNumeric.Location = new Point(207, 396);
            this.luminanceNumeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.luminanceNumeric.Name = "luminanceNumeric";
            this.luminanceNumeric.ReadOnly = true;
            this.luminanceNumeric.Size = new Size(85, 20);
            this.luminanceNumeric.TabIndex = 86;
            this.luminanceNumeric.TextAlign = HorizontalAlignment.Right;
            this.luminanceNumeric.UpDownAlign = LeftRightAlignment.Left;
            this.luminanceNumeric.UpDownVisible = false;
            // 
            // startLevelNumeric
            // 
            this.startLevelNumeric.Enabled = false;
            this.startLevelNumeric.Location = new Point(207, 344);
            this.startLevelNumeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.startLevelNumeric.Name = "startLevelNumeric";
            this.startLevelNumeric.ReadOnly = true;
            this.startLevelNumeric.Size = new Size(85, 20);
            this.startLevelNumeric.TabIndex = 83;
            this.startLevelNumeric.TextAlign = HorizontalAlignment.Right;
            this.startLevelNumeric.UpDownAlign = LeftRightAlignment.Left;
            this.startLevelNumeric.UpDownVisible = false;
            // 
            // defaultCoefficientNumeric
            // 
            this.defaultCoefficientNumeric.DecimalPlaces = 4;
            this.defaultCoefficientNumeric.Enabled = false;
            this.defaultCoefficientNumeric.Location = new Point(207, 248);
            this.defaultCoefficientNumeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.defaultCoefficientNumeric.Name = "defaultCoefficientNumeric";
            this.defaultCoefficientNumeric.ReadOnly = true;
            this.defaultCoefficientNumeric.Size = new Size(85, 20);
            this.defaultCoefficientNumeric.TabIndex = 82;
            this.defaultCoefficientNumeric.TextAlign = HorizontalAlignment.Right;
            this.defaultCoefficientNumeric.UpDownAlign = LeftRightAlignment.Left;
            this.defaultCoefficientNumeric.UpDownVisible = false;
            // 
            // defaultReferenceLevelNumeric
            // 
            this.defaultReferenceLevelNumeric.Enabled = false;
            this.defaultReferenceLevelNumeric.Location = new Point(207, 144);
            this.defaultReferenceLevelNumeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.defaultReferenceLevelNumeric.Name = "defaultReferenceLevelNumeric";
            this.defaultReferenceLevelNumeric.ReadOnly = true;
            this.defaultReferenceLevelNumeric.Size = new Size(85, 20);
            this.defaultReferenceLevelNumeric.TabIndex = 80;
            this.defaultReferenceLevelNumeric.TextAlign = HorizontalAlignment.Right;
            this.defaultReferenceLevelNumeric.UpDownAlign = LeftRightAlignment.Left;
            this.defaultReferenceLevelNumeric.UpDownVisible = false;
            // 
            // referenceLevelNumeric
            // 
            this.referenceLevelNumeric.Enabled = false;
            this.referenceLevelNumeric.Location = new Point(207, 119);
            this.referenceLevelNumeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.referenceLevelNumeric.Name = "referenceLevelNumeric";
            this.referenceLevelNumeric.ReadOnly = true;
            this.referenceLevelNumeric.Size = new Size(85, 20);
            this.referenceLevelNumeric.TabIndex = 78;
            this.referenceLevelNumeric.TextAlign = HorizontalAlignment.Right;
            this.referenceLevelNumeric.UpDownAlign = LeftRightAlignment.Left;
            this.referenceLevelNumeric.UpDownVisible = false;
            // 
            // adCountNumeric
            // 
            this.adCountNumeric.Enabled = false;
            this.adCountNumeric.Location = new Point(207, 370);
            this.adCountNumeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.adCountNumeric.Name = "adCountNumeric";
            this.adCountNumeric.ReadOnly = true;
            this.adCountNumeric.Size = new Size(85, 20);
            this.adCountNumeric.TabIndex = 77;
            this.adCountNumeric.TextAlign = HorizontalAlignment.Right;
            this.adCountNumeric.UpDownAlign = LeftRightAlignment.Left;
            this.adCountNumeric.UpDownVisible = false;
            // 
            // coefficientMaximumNumeric
            // 
            this.coefficientMaximumNumeric.DecimalPlaces = 4;
            this.coefficientMaximumNumeric.Enabled = false;
            this.coefficientMaximumNumeric.Location = new Point(207, 280);
            this.coefficientMaximumNumeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.coefficientMaximumNumeric.Name = "coefficientMaximumNumeric";
            this.coefficientMaximumNumeric.ReadOnly = true;
            this.coefficientMaximumNumeric.Size = new Size(85, 20);
            this.coefficientMaximumNumeric.TabIndex = 76;
            this.coefficientMaximumNumeric.TextAlign = HorizontalAlignment.Right;
            this.coefficientMaximumNumeric.UpDownAlign = LeftRightAlignment.Left;
            this.coefficientMaximumNumeric.UpDownVisible = false;
            // 
            // coefficientMinimumNumeric
            // 
            this.coefficientMinimumNumeric.DecimalPlaces = 4;
            this.coefficientMinimumNumeric.Enabled = false;
            this.coefficientMinimumNumeric.Location = new Point(207, 254);
            this.coefficientMinimumNumeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.coefficientMinimumNumeric.Name = "coefficientMinimumNumeric";
            this.coefficientMinimumNumeric.ReadOnly = true;
            this.coefficientMinimumNumeric.Size = new Size(85, 20);
            this.coefficientMinimumNumeric.TabIndex = 75;
            this.coefficientMinimumNumeric.TextAlign = HorizontalAlignment.Right;
            this.coefficientMinimumNumeric.UpDownAlign = LeftRightAlignment.Left;
            this.coefficientMinimumNumeric.UpDownVisible = false;
            // 
            // coefficientValueNumeric
            // 
            this.coefficientValueNumeric.DecimalPlaces = 4;
            this.coefficientValueNumeric.Enabled = false;
            this.coefficientValueNumeric.Location = new Point(207, 202);
            this.coefficientValueNumeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.coefficientValueNumeric.Name = "coefficientValueNumeric";
            this.coefficientValueNumeric.ReadOnly = true;
            this.coefficientValueNumeric.Size = new Size(85, 20);
            this.coefficientValueNumeric.TabIndex = 74;
            this.coefficientValueNumeric.TextAlign = HorizontalAlignment.Right;
            this.coefficientValueNumeric.UpDownAlign = LeftRightAlignment.Left;
            this.coefficientValueNumeric.UpDownVisible = false;
            // 
            // correctionMaximumNumeric
            // 
            this.correctionMaximumNumeric.Enabled = false;
            this.correctionMaximumNumeric.Location = new Point(207, 81);
            this.correctionMaximumNumeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.correctionMaximumNumeric.Name = "correctionMaximumNumeric";
            this.correctionMaximumNumeric.ReadOnly = true;
            this.correctionMaximumNumeric.Size = new Size(85, 20);
            this.correctionMaximumNumeric.TabIndex = 68;
            this.correctionMaximumNumeric.TextAlign = HorizontalAlignment.Right;
            this.correctionMaximumNumeric.UpDownAlign = LeftRightAlignment.Left;
            this.correctionMaximumNumeric.UpDownVisible = false;
            // 
            // correctionMinimumNumeric
            // 
            this.correctionMinimumNumeric.Enabled = false;
            this.correctionMinimumNumeric.Location = new Point(207, 55);
            this.correctionMinimumNumeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.correctionMinimumNumeric.Name = "correctionMinimumNumeric";
            this.correctionMinimumNumeric.ReadOnly = true;
            this.correctionMinimumNumeric.Size = new Size(85, 20);
            this.correctionMinimumNumeric.TabIndex = 67;
            this.correctionMinimumNumeric.TextAlign = HorizontalAlignment.Right;
            this.correctionMinimumNumeric.UpDownAlign = LeftRightAlignment.Left;
            this.correctionMinimumNumeric.UpDownVisible = false;
            // 
            // correctionValueNumeric
            // 
            this.correctionValueNumeric.Enabled = false;
            this.correctionValueNumeric.Location = new Point(207, 29);
            this.correctionValueNumeric.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.correctionValueNumeric.Name = "correctionValueNumeric";
            this.correctionValueNumeric.ReadOnly = true;
            this.correctionValueNumeric.Size = new Size(85, 20);
            this.correctionValueNumeric.TabIndex = 66;
            this.correctionValueNumeric.TextAlign = HorizontalAlignment.Right;
            this.correctionValueNumeric.UpDownAlign = LeftRightAlignment.Left;
            this.correctionValueNumeric.UpDownVisible = false;
            // 
            // CharlieSensorCalibrationControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "CharlieSensorCalibrationControl";
            this.Size = new Size(349, 615);
            this.tableLayoutPanel.ResumeLayout(false);
            this.calibrationTargetPanel.ResumeLayout(false);
            this.calibrationTargetPanel.PerformLayout();
            this.sensorCalibrationPanel.ResumeLayout(false);
            this.sensorCalibrationPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.coefficientPictureBox)).EndInit();
            this.resistorCalibrationPanel.ResumeLayout(false);
            this.resistorCalibrationPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.correctionPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luminanceNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startLevelNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultCoefficientNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultReferenceLevelNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.referenceLevelNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.adCountNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coefficientMaximumNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coefficientMinimumNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coefficientValueNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.correctionMaximumNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.correctionMinimumNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.correctionValueNumeric)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region INITIALIZATION

        /// <summary>
        /// Constructor of charlie sensor calibration control
        /// </summary>
        public CharlieSensorCalibrationControl()
        {
            // The designer sets Checked on the default radio buttons before attaching their
            // CheckedChanged handlers, so no CalibrationChanged is raised during construction.
            InitializeComponent();
        }

        #endregion

        #region ISensorCalibrationControl

        /// <summary>
        /// Raised by both radio handlers. Switching a choice flips Checked on two buttons that
        /// share a handler, so subscribers can receive this twice for one user click.
        /// </summary>
        public event EventHandler<CalibrationChangedEventArgs> CalibrationChanged;

        /// <summary>
        /// Only the default-coefficient button is tested, so any other state reads as Manual.
        /// </summary>
        public CalibrationType CalibrationType
        {
            get
            {
                return this.InvokeIfNeeded(() =>
                {
                    return defaultCalibrationRadioButton.Checked ? CalibrationType.UseDefaultCoefficient : CalibrationType.Manual;
                });
            }
        }

        /// <summary>
        /// Only the ambient light sensor button is tested, so any other state reads as
        /// PullUpResistor.
        /// </summary>
        public CalibrationTarget CalibrationTarget
        {
            get
            {
                return this.InvokeIfNeeded(() =>
                {
                    return ambientLightSensorCalibrationRadioButton.Checked ? CalibrationTarget.AmbientLightSensor : CalibrationTarget.PullUpResistor;
                });
            }
        }

        public AmbientLightSensorType SensorType
        {
            get { return AmbientLightSensorType.Charlie; }
        }

        public string CalibrationInfo
        {
            get { return Resources.ALS_CharlieCalibrationInfo; }
        }


        /// <summary>
        /// The value is a percentage, matching the "Value [%]" label and the ×100 scaling of the
        /// limits in UpdateConfiguration.
        /// </summary>
        public int Correction
        {
            get { return this.InvokeIfNeeded(() => Convert.ToInt32(correctionValueNumeric.Value)); }
            set
            {
                // The icon is chosen only here, so changing the limits later does not re-evaluate
                // it. For example, with limits 80 and 120, a value of 95 shows Success and 130
                // shows Failed. Both bounds are inclusive.
                this.InvokeIfNeeded(() =>
                {
                    correctionValueNumeric.Value = value;
                    correctionPictureBox.Image = value >= MinimumCorrection && value <= MaximumCorrection ? Resources.Success : Resources.Failed;
                });
            }
        }

        /// <summary>
        /// Set only from UpdateConfiguration, already converted to a percentage.
        /// </summary>
        public int MinimumCorrection
        {
            get { return this.InvokeIfNeeded(() => Convert.ToInt32(correctionMinimumNumeric.Value)); }
            set { this.InvokeIfNeeded(() => correctionMinimumNumeric.Value = value); }
        }

        public int MaximumCorrection
        {
            get { return this.InvokeIfNeeded(() => Convert.ToInt32(correctionMaximumNumeric.Value)); }
            set { this.InvokeIfNeeded(() => correctionMaximumNumeric.Value = value); }
        }

        public int ReferenceLevel
        {
            get { return this.InvokeIfNeeded(() => Convert.ToInt32(referenceLevelNumeric.Value)); }
            set { this.InvokeIfNeeded(() => referenceLevelNumeric.Value = value); }
        }

        /// <summary>
        /// Holds the configured reference value. UpdateConfiguration also copies that value into
        /// ReferenceLevel.
        /// </summary>
        public int DefaultReferenceLevel
        {
            get { return this.InvokeIfNeeded(() => Convert.ToInt32(defaultReferenceLevelNumeric.Value)); }
            set { this.InvokeIfNeeded(() => defaultReferenceLevelNumeric.Value = value); }
        }

        /// <summary>
        /// The value is stored as a decimal and shown with four decimal places.
        /// </summary>
        public double Coefficient
        {
            get { return this.InvokeIfNeeded(() => Convert.ToDouble(coefficientValueNumeric.Value)); }
            set
            {
                // The range check uses the incoming double, not the rounded display text. For
                // example, 1.23456 against a maximum of 1.2345 shows Failed even though the box
                // reads 1.2346.
                this.InvokeIfNeeded(() =>
                {
                    coefficientValueNumeric.Value = Convert.ToDecimal(value);
                    coefficientPictureBox.Image = value >= MinimumCoefficient && value <= MaximumCoefficient ? Resources.Success : Resources.Failed;
                });
            }
        }

        public double DefaultCoefficient
        {
            get { return this.InvokeIfNeeded(() => Convert.ToDouble(defaultCoefficientNumeric.Value)); }
            set { this.InvokeIfNeeded(() => defaultCoefficientNumeric.Value = Convert.ToDecimal(value)); }
        }

        public double MinimumCoefficient
        {
            get { return this.InvokeIfNeeded(() => Convert.ToDouble(coefficientMinimumNumeric.Value)); }
            set { this.InvokeIfNeeded(() => coefficientMinimumNumeric.Value = Convert.ToDecimal(value)); }
        }

        public double MaximumCoefficient
        {
            get { return this.InvokeIfNeeded(() => Convert.ToDouble(coefficientMaximumNumeric.Value)); }
            set { this.InvokeIfNeeded(() => coefficientMaximumNumeric.Value = Convert.ToDecimal(value)); }
        }

        public int SensorValue
        {
            get { return this.InvokeIfNeeded(() => Convert.ToInt32(adCountNumeric.Value)); }
            set { this.InvokeIfNeeded(() => adCountNumeric.Value = value); }
        }

        public int StartLevel
        {
            get { return this.InvokeIfNeeded(() => Convert.ToInt32(startLevelNumeric.Value)); }
            set { this.InvokeIfNeeded(() => startLevelNumeric.Value = value); }
        }

        public int Luminance
        {
            get { return this.InvokeIfNeeded(() => Convert.ToInt32(luminanceNumeric.Value)); }
            set { this.InvokeIfNeeded(() => luminanceNumeric.Value = value); }
        }

        /// <summary>
        /// Anything that is not a CharlieSensorParameters, including null, is ignored, and the
        /// icons stay as they were. Luminance comes from the caller rather than from the parameters
        /// object.
        /// </summary>
        public void UpdateParameters(object parameters, int luminance)
        {
            var charlieParameters = parameters as CharlieSensorParameters;
            if (charlieParameters != null)
            {
                // The IPhoto reading is shown in the "Sensor value [mV]" box.
                SensorValue = charlieParameters.IPhoto;
                StartLevel = charlieParameters.StartLevel;
                // Coefficient and Correction choose their icons from the limits currently
                // displayed, so UpdateConfiguration must have run first.
                Coefficient = charlieParameters.Coefficient;
                Correction = charlieParameters.Correction;
                Luminance = luminance;

                // Only a successful update shows the icons, so a mismatched parameters object
                // never reveals an icon that was never set.
                SetValidationResultVisibility(true);
            }
        }

        /// <summary>
        /// Anything that is not a CharlieSensorConfiguration, including null, is ignored. Icons
        /// already chosen are not re-evaluated against the new limits.
        /// </summary>
        public void UpdateConfiguration(object configuration)
        {
            var charlieConfiguration = configuration as CharlieSensorConfiguration;
            if (charlieConfiguration != null)
            {
                DefaultCoefficient = charlieConfiguration.DefaultCalibrationCoefficient;

                MaximumCoefficient = charlieConfiguration.MaximumCalibrationCoefficient;
                MinimumCoefficient = charlieConfiguration.MinimumCalibrationCoefficient;

                // The same reference value fills both the default and the current reference level
                // boxes.
                DefaultReferenceLevel = charlieConfiguration.ReferenceValue;
                ReferenceLevel = charlieConfiguration.ReferenceValue;

                // The pull-up limits arrive as fractions and are scaled to whole percentages. For
                // example, 0.9 × 100 = 90. Convert.ToInt32 rounds to the nearest integer, with
                // halves going to even, so a fraction with more than two decimals loses precision.
                MinimumCorrection = Convert.ToInt32(charlieConfiguration.MinimumPullUpResistorCoefficient * 100.0);
                MaximumCorrection = Convert.ToInt32(charlieConfiguration.MaximumPullUpResistorCoefficient * 100.0);
            }
        }

        /// <summary>
        /// Lets the owner hide or show the icons, for example after the values change, without
        /// touching any values.
        /// </summary>
        public void UpdateValidationResultVisibility(bool validationResultsVisible)
        {
            SetValidationResultVisibility(validationResultsVisible);
        }

        /// <summary>
        /// Both icons are always shown or hidden together.
        /// </summary>
        private void SetValidationResultVisibility(bool value)
        {
            this.InvokeIfNeeded(() =>
            {
                coefficientPictureBox.Visible = value;
                correctionPictureBox.Visible = value;
            });
        }
        #endregion

        #region EVENT HANDLER

        /// <summary>
        /// The local named readOnly is true for Manual. In that case the reference box is made
        /// editable and enabled, and with the default coefficient it is locked. The event is raised
        /// after the controls are updated, so subscribers see the new state.
        /// </summary>
        private void OnCalibrationTypeRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            this.InvokeIfNeeded(() =>
            {
                bool readOnly = this.CalibrationType == CalibrationType.Manual;
                referenceLevelNumeric.ReadOnly = !readOnly;
                referenceLevelNumeric.Enabled = readOnly;
            });

            this.TryHandleEvent(new CalibrationChangedEventArgs(this.CalibrationTarget, this.CalibrationType), CalibrationChanged);
        }

        /// <summary>
        /// Only one of the two calibration panels is enabled at a time. The reference box follows
        /// the target alone and does not look at CalibrationType, so the handler that ran last
        /// decides its state.
        /// </summary>
        private void OnCalibrationTargetRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            this.InvokeIfNeeded(() =>
            {
                referenceLevelNumeric.ReadOnly = this.CalibrationTarget == CalibrationTarget.PullUpResistor;
                referenceLevelNumeric.Enabled = this.CalibrationTarget == CalibrationTarget.AmbientLightSensor;

                resistorCalibrationPanel.Enabled = this.CalibrationTarget == CalibrationTarget.PullUpResistor;
                sensorCalibrationPanel.Enabled = this.CalibrationTarget == CalibrationTarget.AmbientLightSensor;
            });

            this.TryHandleEvent(new CalibrationChangedEventArgs(this.CalibrationTarget, this.CalibrationType), CalibrationChanged);
        }

        #endregion

    }
}
