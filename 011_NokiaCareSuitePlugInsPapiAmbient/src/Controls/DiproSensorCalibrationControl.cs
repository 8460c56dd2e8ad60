/*
 * Shows and edits the calibration values for a Dipro ambient light sensor, exposing each box on
 * the panel as a typed property whose reads and writes all go through InvokeIfNeeded.
 * UpdateConfiguration fills in the default coefficient, its limits and the reference level from a
 * DiproSensorConfiguration. UpdateParameters then writes the measured coefficient and luminance
 * and reveals the pass/fail mark. The coefficient setter compares against whatever limits are
 * shown at that moment, so the configuration has to be applied before the parameters. Switching
 * between the two radio buttons locks or unlocks the reference level box and raises
 * CalibrationChanged.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Model;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Properties;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Tools;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Controls
{
    [ExcludeFromCodeCoverage]
    internal partial class DiproSensorCalibrationControl : UserControl, IDiproSensorCalibrationControl
    {
        #region Constructor

        public DiproSensorCalibrationControl()
        {
            InitializeComponent();
        }

        #endregion

        #region IDiproSensorCalibrationControl Implementation

        public event EventHandler<CalibrationChangedEventArgs> CalibrationChanged;

        public CalibrationType CalibrationType
        {
            get
            {
                return this.InvokeIfNeeded(() =>
                                               {
                                                   // Manual is reported whenever the default radio
                                                   // button is unchecked; the designer starts the panel
                                                   // with manual checked.
                                                   return defaultCalibrationRadioButton.Checked
                                                              ? CalibrationType.UseDefaultCoefficient
                                                              : CalibrationType.Manual;
                                               });
            }
        }

        public CalibrationTarget CalibrationTarget
        {
            get { return CalibrationTarget.AmbientLightSensor; }
        }

        public AmbientLightSensorType SensorType
        {
            get { return AmbientLightSensorType.Dipro; }
        }

        public String CalibrationInfo
        {
            get { return Resources.ALS_DiproCalibrationInfo; }
        }

        public Int32 ReferenceLevel
        {
            get
            {
                // The decimal box value is converted back to an integer, so the result is whatever
                // whole value was last assigned or typed.
                return this.InvokeIfNeeded(() => Convert.ToInt32(referenceLevelNumeric.Value));
            }
            set
            {
                this.InvokeIfNeeded(() => referenceLevelNumeric.Value = value);
            }
        }

        public Int32 DefaultReferenceLevel
        {
            get
            {
                return this.InvokeIfNeeded(() => Convert.ToInt32(defaultReferenceLevelNumeric.Value));
            }
            set
            {
                this.InvokeIfNeeded(() => defaultReferenceLevelNumeric.Value = value);
            }
        }

        public Double Coefficient
        {
            get
            {
                return this.InvokeIfNeeded(() => Convert.ToDouble(coefficientValueNumeric.Value));
            }
            set
            {
                this.InvokeIfNeeded(() =>
                {
                    coefficientValueNumeric.Value = Convert.ToDecimal(value);
                    // The limits are inclusive at both ends. With a minimum of 0.5 and a maximum
                    // of 1.5, a coefficient of 1.5 gets Success and 1.5001 gets Failed. The image
                    // stays hidden until SetValidationResultVisibility(true) runs.
                    coefficientPictureBox.Image = (value >= MinimumCoefficient && value <= MaximumCoefficient)
                        ? Resources.Success
                        : Resources.Failed;
                });
            }
        }

        public Double DefaultCoefficient
        {
            get
            {
                return this.InvokeIfNeeded(() => Convert.ToDouble(defaultCoefficientNumeric.Value));
            }
            set
            {
                this.InvokeIfNeeded(() => defaultCoefficientNumeric.Value = Convert.ToDecimal(value));
            }
        }

        public Double MinimumCoefficient
        {
            get
            {
                return this.InvokeIfNeeded(() => Convert.ToDouble(coefficientMinimumNumeric.Value));
            }
            set
            {
                this.InvokeIfNeeded(() => coefficientMinimumNumeric.Value = Convert.ToDecimal(value));
            }
        }

        public Double MaximumCoefficient
        {
            get
            {
                return this.InvokeIfNeeded(() => Convert.ToDouble(coefficientMaximumNumeric.Value));
            }
            set
            {
                this.InvokeIfNeeded(() => coefficientMaximumNumeric.Value = Convert.ToDecimal(value));
            }
        }

        public Int32 Luminance
        {
            get
            {
                return this.InvokeIfNeeded(() => Convert.ToInt32(luminanceNumeric.Value));
            }
            set
            {
                this.InvokeIfNeeded(() => luminanceNumeric.Value = value);
            }
        }

        public void UpdateParameters(Object parameters, Int32 luminance)
        {
            // Parameters of any other type, or null, leave the panel untouched, including a hidden
            // mark.
            var diproSensorParameters = parameters as DiproSensorParameters;
            if (diproSensorParameters != null)
            {
                // The coefficient is set before the mark is made visible, so the image is already
                // chosen when it appears.
                Coefficient = diproSensorParameters.Coefficient;
                Luminance = luminance;
                SetValidationResultVisibility(true);
            }
        }

        public void UpdateConfiguration(Object configuration)
        {
            var properties = configuration as DiproSensorConfiguration;
            if (properties != null)
            {
                // The limits set here decide the mark for later coefficients only. A coefficient
                // already shown keeps its old image until Coefficient is assigned again.
                DefaultCoefficient = properties.DefaultCalibrationCoefficient;
                MinimumCoefficient = properties.MinimumCalibrationCoefficient;
                MaximumCoefficient = properties.MaximumCalibrationCoefficient;
                // The read-only default box and the editable reference box both start from the
                // same configured value.
                DefaultReferenceLevel = properties.ReferenceValue;
                ReferenceLevel = properties.ReferenceValue;
            }
        }
        public void UpdateValidationResultVisibility(bool validationResultsVisible)
        {
            SetValidationResultVisibility(validationResultsVisible);
        }
        #endregion

        #region UI-Event Handlers

        private void OnCalibrationTypeRadioButtonCheckedChanged(Object sender, EventArgs e)
        {
            this.InvokeIfNeeded(() =>
                                    {
                                        // CalibrationType goes through InvokeIfNeeded itself, so
                                        // here it is read from inside an already invoked delegate.
                                        var manualSelected = CalibrationType == CalibrationType.Manual;
                                        referenceLevelNumeric.ReadOnly = !manualSelected;
                                        // ReadOnly and Enabled are switched together, so in
                                        // default mode the reference box can't be typed in or
                                        // focused.
                                        referenceLevelNumeric.Enabled = manualSelected;
                                    });

            // Both radio buttons share this handler. Each button whose Checked state changes runs
            // it, so one switch can raise CalibrationChanged once per button. The event always
            // carries the type read at that moment.
            this.TryHandleEvent(new CalibrationChangedEventArgs(CalibrationTarget, CalibrationType), CalibrationChanged);
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Used by both UpdateParameters and UpdateValidationResultVisibility. It only shows or
        /// hides the image and leaves the chosen Success or Failed picture as it is.
        /// </summary>
        private void SetValidationResultVisibility(bool value)
        {
            this.InvokeIfNeeded(() => coefficientPictureBox.Visible = value);
        }

        #endregion
    }
}
