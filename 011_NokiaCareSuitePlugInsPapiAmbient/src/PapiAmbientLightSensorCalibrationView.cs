/*
 * Acts as the view of a plug-in for calibrating an ambient light sensor, and is driven by a
 * presenter that it builds in its constructor and hands itself to. The presenter pushes state back
 * through SetViewState, UpdateView and the Update* forwarders. The view's table layout holds the
 * overview in its first cell and at most one sensor-specific calibration control after it. Read
 * and Calibrate clicks look up that control's SensorType and call the matching presenter method,
 * passing the values the control exposes. Most control changes are wrapped in
 * Utilities.InvokeIfNeeded, with this view as the target.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Controls;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Model;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Properties;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Tools;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductModeManagement;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.UI.Controls.WarningDialog;
using Nokia.CareSuite.DataPackages;
using System.Globalization;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration
{
    [Nokia.RD.PlugIn.Attributes.PlugIn]
    [Nokia.CareSuite.PlugIns.Feature("ALS Calibration", typeof(Resources), "ALS_DisplayName", "Feature_Icon")]
    [ExcludeFromCodeCoverage]
    [Nokia.CareSuite.PlugIns.FeatureImplementation("PAPI")]
    public sealed partial class PapiAmbientLightSensorCalibrationView :
        Nokia.CareSuite.UI.Controls.PlugInArea,
        IPapiAmbientLightSensorCalibrationView,
        IActivatable
    {
        /// <summary>
        /// Built once in the constructor. Activation, deactivation, UpdateView and both button
        /// handlers all forward to it.
        /// </summary>
        private readonly PapiAmbientLightSensorCalibrationPresenter presenter;

        [CLSCompliant(false)]
        public PapiAmbientLightSensorCalibrationView(
            IPapi papi,
            IDataPackage dataPackage,
            IActionReporting actionReporting,
            IPapiProductModeManager productModeManager)
        {
            // Runs before the model and presenter are built, so the overview, buttons and table
            // layout that the view's methods use already exist once the presenter holds this view.
            InitializeComponent();

            PlugInName = Resources.ALS_DisplayName;

            // The model gets the injected services. The view keeps no reference to it, so only the
            // presenter talks to the model.
            IPapiAmbientLightSensorCalibrationModel model = new PapiAmbientLightSensorCalibrationModel(papi, dataPackage, actionReporting, productModeManager);
            presenter = new PapiAmbientLightSensorCalibrationPresenter(this, model);
        }

        /// <summary>
        /// Reads and writes the overview's note text. UpdateView uses the getter to append
        /// calibration info to an existing warning.
        /// </summary>
        private string WarningNote
        {
            get
            {
                return Utilities.InvokeIfNeeded(
                    this,
                    () => plugInOverview.NoteText);
            }
            set
            {
                Utilities.InvokeIfNeeded(
                    this,
                    () =>
                        {
                            // After the note changes, the overview is resized to its preferred
                            // size so its height follows the new text; it is docked to fill and
                            // set to grow and shrink.
                            plugInOverview.NoteText = value;
                            plugInOverview.Size = plugInOverview.PreferredSize;
                        });
            }
        }

        /// <summary>
        /// Cell 0 of the table is plugInOverview, added by the designer, so any second control is
        /// treated as the calibration control. With only the overview present this returns null.
        /// The setter removes the old control and adds the new one, but it does not subscribe to
        /// CalibrationChanged; UpdateView does that.
        /// </summary>
        private Control CurrentCalibrationControl
        {
            get
            {
                return Utilities.InvokeIfNeeded(
                    this,
                    () => tableLayoutPanel.Controls.Count > 1 ? tableLayoutPanel.Controls[1] : null);
            }
            set
            {
                Utilities.InvokeIfNeeded(
                    this,
                    () =>
                        {
                            // The getter is read again here, so this finds whatever control sits
                            // in slot 1 before the swap. A control that does not implement
                            // ISensorCalibrationControl is not removed.
                            if (CurrentCalibrationControl is ISensorCalibrationControl)
                            {
                                ISensorCalibrationControl calibrationControl = (ISensorCalibrationControl)CurrentCalibrationControl;
                                // The handler is detached before removal and disposal, so a
                                // discarded control can no longer change the Calibrate button
                                // text.
                                calibrationControl.CalibrationChanged -= OnCalibrationChanged;
                                tableLayoutPanel.Controls.Remove((Control)calibrationControl);
                                calibrationControl.Dispose();
                            }

                            // Assigning null only clears the slot. SetViewState uses this when it
                            // inactivates the view or shows a warning without properties.
                            if (value != null)
                            {
                                // No cell is given, so the table places the control in the next
                                // free cell. With one column and two rows, that is the row below
                                // the overview.
                                tableLayoutPanel.Controls.Add(value);
                            }
                        });
            }
        }

        /// <summary>
        /// Same as the two-argument overload with an empty warning, which the Normal and
        /// Inactivated cases ignore anyway.
        /// </summary>
        public void SetViewState(ViewState viewState)
        {
            SetViewState(viewState, string.Empty);
        }

        public void SetViewState(ViewState viewState, string warningMessage)
        {
            // Normal and Warning keep any installed calibration control and enable both buttons.
            // Inactivated and WarningWithoutProperties disable the buttons and remove the control.
            // A value outside these four cases changes nothing.
            switch (viewState)
            {
                case ViewState.Inactivated:
                    SetWarningVisibility(false);
                    WarningNote = string.Empty;
                    SetButtonsAccessibility(false);
                    CurrentCalibrationControl = null;
                    break;
                case ViewState.Normal:
                    SetWarningVisibility(true);
                    WarningNote = string.Empty;
                    SetButtonsAccessibility(true);
                    break;
                case ViewState.Warning:
                    SetWarningVisibility(true);
                    WarningNote = warningMessage;
                    SetButtonsAccessibility(true);
                    break;
                case ViewState.WarningWithoutProperties:
                    SetWarningVisibility(true);
                    WarningNote = warningMessage;
                    SetButtonsAccessibility(false);
                    CurrentCalibrationControl = null;
                    break;
            }
        }

        public void ShowWarningDialog(string warningMessage)
        {
            Utilities.InvokeIfNeeded(
                this,
                () =>
                    {
                        // The dialog is shown modally with a single OK button, and the using block
                        // disposes it once it is closed.
                        using (WarningDialog dialog = new WarningDialog(warningMessage, Resources.ALS_WarningDialogTitle, MessageBoxButtons.OK, Resources.Feature_Icon))
                        {
                            dialog.ShowDialog();
                        }
                    });
        }

        /// <summary>
        /// Builds the control for the given sensor type and installs it, which disposes any
        /// previous one. It then asks the presenter to read that sensor's configuration. For a type
        /// outside the five cases, the current control is left in place.
        /// </summary>
        public void UpdateView(AmbientLightSensorType sensorType)
        {
            switch (sensorType)
            {
                case AmbientLightSensorType.Charlie:
                    CurrentCalibrationControl = new CharlieSensorCalibrationControl();
                    presenter.OnReadCharlieConfiguration();
                    break;
                case AmbientLightSensorType.Poliwag:
                    CurrentCalibrationControl = new PoliwagSensorCalibrationControl();
                    presenter.OnReadPoliwagConfiguration();
                    break;
                case AmbientLightSensorType.Greymon:
                    CurrentCalibrationControl = new GreymonSensorCalibrationControl();
                    presenter.OnReadGreymonConfiguration();
                    break;
                case AmbientLightSensorType.Pupumon:
                    CurrentCalibrationControl = new PupumonSensorCalibrationControl();
                    presenter.OnReadPupumonConfiguration();
                    break;
                case AmbientLightSensorType.Dipro:
                    CurrentCalibrationControl = new DiproSensorCalibrationControl();
                    presenter.OnReadDiproConfiguration();
                    break;
            }

            // This step runs after the presenter's read call. It hooks the change event, sets the
            // Calibrate button caption for the control's current target and type, and merges the
            // control's info text into the note.
            if (CurrentCalibrationControl is ISensorCalibrationControl)
            {
                ISensorCalibrationControl calibrationControl = (ISensorCalibrationControl)CurrentCalibrationControl;
                calibrationControl.CalibrationChanged += OnCalibrationChanged;
                SetCalibrationText(calibrationControl.CalibrationTarget, calibrationControl.CalibrationType);

                // For example, a note of "Low battery" and info "Place device under light" give
                // "Low battery\nPlace device under light". An empty note is simply replaced by the
                // info.
                WarningNote = string.IsNullOrEmpty(WarningNote) ?
                    calibrationControl.CalibrationInfo :
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "{0}\n{1}",
                        WarningNote,
                        calibrationControl.CalibrationInfo);
            }
        }

        /// <summary>
        /// This forwarder and the two below it do nothing when no calibration control is installed,
        /// for example after an Inactivated or WarningWithoutProperties state.
        /// </summary>
        public void UpdateParameters(object parameters, int luminance)
        {
            if (CurrentCalibrationControl is ISensorCalibrationControl)
            {
                ((ISensorCalibrationControl)CurrentCalibrationControl).UpdateParameters(parameters, luminance);
            }
        }

        public void UpdateConfiguration(object configuration)
        {
            if (CurrentCalibrationControl is ISensorCalibrationControl)
            {
                ((ISensorCalibrationControl)CurrentCalibrationControl).UpdateConfiguration(configuration);
            }
        }

        public void UpdateValidationResultVisibility(bool validationResultsVisible)
        {
            if (CurrentCalibrationControl is ISensorCalibrationControl)
            {
                ((ISensorCalibrationControl)CurrentCalibrationControl).UpdateValidationResultVisibility(validationResultsVisible);
            }
        }

        /// <summary>
        /// Implemented explicitly, so activation is reachable only through IActivatable. It just
        /// forwards to the presenter.
        /// </summary>
        void IActivatable.Activate()
        {
            Utilities.InvokeIfNeeded(
                this,
                () => presenter.Activate());
        }

        void IActivatable.Deactivate()
        {
            Utilities.InvokeIfNeeded(
                this,
                () => presenter.Deactivate());
        }

        /// <summary>
        /// Read and Calibrate are always enabled or disabled together.
        /// </summary>
        private void SetButtonsAccessibility(bool value)
        {
            Utilities.InvokeIfNeeded(
                this,
                () =>
                {
                    readButton.Enabled = value;
                    calibrateButton.Enabled = value;
                });
        }

        private void SetWarningVisibility(bool value)
        {
            Utilities.InvokeIfNeeded(
                this,
                () => plugInOverview.WarningVisible = value);
        }

        /// <summary>
        /// Manual ambient-light calibration and pull-up resistor calibration both show
        /// "C&amp;alibrate", while a default-coefficient write shows "&amp;Write". The ampersand
        /// marks the access key, so Alt+A or Alt+W triggers the button. Any other combination
        /// leaves the caption unchanged.
        /// </summary>
        private void SetCalibrationText(CalibrationTarget calibrationTarget, CalibrationType calibrationType)
        {
            switch (calibrationTarget)
            {
                case CalibrationTarget.AmbientLightSensor:
                    switch (calibrationType)
                    {
                        case CalibrationType.Manual:
                            Utilities.InvokeIfNeeded(
                                this,
                                () => calibrateButton.Text = @"C&alibrate");
                            break;
                        case CalibrationType.UseDefaultCoefficient:
                            Utilities.InvokeIfNeeded(
                                this,
                                () => calibrateButton.Text = @"&Write");
                            break;
                    }
                    break;
                case CalibrationTarget.PullUpResistor:
                    Utilities.InvokeIfNeeded(
                                this,
                                () => calibrateButton.Text = @"C&alibrate");
                    break;
            }
        }

        /// <summary>
        /// Raised by the installed control when its calibration choice changes, so the button
        /// caption stays in step with what a click will do.
        /// </summary>
        private void OnCalibrationChanged(object sender, CalibrationChangedEventArgs e)
        {
            SetCalibrationText(e.CalibrationTarget, e.CalibrationType);
        }

        /// <summary>
        /// Without a calibration control nothing is read. Otherwise the control's own SensorType
        /// picks which presenter read runs.
        /// </summary>
        private void OnReadButtonClick(object sender, EventArgs e)
        {
            if (CurrentCalibrationControl is ISensorCalibrationControl)
            {
                switch (((ISensorCalibrationControl)CurrentCalibrationControl).SensorType)
                {
                    case AmbientLightSensorType.Charlie:
                        presenter.OnReadCharlieSensorParameters();
                        break;
                    case AmbientLightSensorType.Poliwag:
                        presenter.OnReadPoliwagSensorParameters();
                        break;
                    case AmbientLightSensorType.Greymon:
                        presenter.OnReadGreymonSensorParameters();
                        break;
                    case AmbientLightSensorType.Pupumon:
                        presenter.OnReadPupumonSensorParameters();
                        break;
                    case AmbientLightSensorType.Dipro:
                        presenter.OnReadDiproSensorParameters();
                        break;
                }
            }
        }

        /// <summary>
        /// Each case casts to the sensor-specific interface to reach that sensor's coefficient or
        /// reference values. If a control's SensorType did not match the interfaces it implements,
        /// the cast would throw InvalidCastException.
        /// </summary>
        private void OnCalibrateButtonClick(object sender, EventArgs e)
        {
            if (CurrentCalibrationControl is ISensorCalibrationControl)
            {
                ISensorCalibrationControl control = (ISensorCalibrationControl)CurrentCalibrationControl;
                switch (control.SensorType)
                {
                    case AmbientLightSensorType.Charlie:
                        OnCalibrateCharlieSensor((ICharlieSensorCalibrationControl)control);
                        break;
                    case AmbientLightSensorType.Poliwag:
                        OnCalibratePoliwagSensor((IPoliwagSensorCalibrationControl)control);
                        break;
                    case AmbientLightSensorType.Greymon:
                        OnCalibrateGreymonSensor((IGreymonSensorCalibrationControl)control);
                        break;
                    case AmbientLightSensorType.Pupumon:
                        OnCalibratePupumonSensor((IPupumonSensorCalibrationControl)control);
                        break;
                    case AmbientLightSensorType.Dipro:
                        OnCalibrateDiproSensor((IDiproSensorCalibrationControl)control);
                        break;
                }
            }
        }

        /// <summary>
        /// Default-coefficient mode writes the control's DefaultCoefficient. Manual mode calibrates
        /// against its ReferenceLevel. Any other calibration type does nothing.
        /// </summary>
        private void OnCalibrateDiproSensor(IDiproSensorCalibrationControl control)
        {
            switch (control.CalibrationType)
            {
                case CalibrationType.UseDefaultCoefficient:
                    presenter.OnWriteDiproCoefficient(control.DefaultCoefficient);
                    break;
                case CalibrationType.Manual:
                    presenter.OnCalibrateDiproSensor(control.ReferenceLevel);
                    break;
            }
        }

        /// <summary>
        /// Same split as for Dipro: write the default coefficient, or calibrate manually against
        /// the reference level.
        /// </summary>
        private void OnCalibratePupumonSensor(IPupumonSensorCalibrationControl control)
        {
            switch (control.CalibrationType)
            {
                case CalibrationType.UseDefaultCoefficient:
                    presenter.OnWritePupumonCoefficient(control.DefaultCoefficient);
                    break;
                case CalibrationType.Manual:
                    presenter.OnCalibratePupumonSensor(control.ReferenceLevel);
                    break;
            }
        }

        /// <summary>
        /// This sensor takes two values in each mode, one for channel 0 and one for channel 1,
        /// passed in that order.
        /// </summary>
        private void OnCalibrateGreymonSensor(IGreymonSensorCalibrationControl control)
        {
            switch (control.CalibrationType)
            {
                case CalibrationType.UseDefaultCoefficient:
                    presenter.OnWriteGreymonCoefficients(control.DefaultCoefficientChannel0, control.DefaultCoefficientChannel1);
                    break;
                case CalibrationType.Manual:
                    presenter.OnCalibrateGreymonSensor(control.ReferenceLevelChannel0, control.ReferenceLevelChannel1);
                    break;
            }
        }

        /// <summary>
        /// Same single-value split as Dipro and Pupumon.
        /// </summary>
        private void OnCalibratePoliwagSensor(IPoliwagSensorCalibrationControl control)
        {
            switch (control.CalibrationType)
            {
                case CalibrationType.UseDefaultCoefficient:
                    presenter.OnWritePoliwagCoefficient(control.DefaultCoefficient);
                    break;
                case CalibrationType.Manual:
                    presenter.OnCalibratePoliwagSensor(control.ReferenceLevel);
                    break;
            }
        }

        /// <summary>
        /// This is the one sensor with a second calibration target. Pull-up resistor calibration
        /// takes no value from the control and ignores CalibrationType. The ambient-light target
        /// follows the usual default-coefficient or manual split.
        /// </summary>
        private void OnCalibrateCharlieSensor(ICharlieSensorCalibrationControl control)
        {
            switch (control.CalibrationTarget)
            {
                case CalibrationTarget.AmbientLightSensor:
                    switch (control.CalibrationType)
                    {
                        case CalibrationType.UseDefaultCoefficient:
                            presenter.OnWriteCharlieCoefficient(control.DefaultCoefficient);
                            break;
                        case CalibrationType.Manual:
                            presenter.OnCalibrateCharlieSensor(control.ReferenceLevel);
                            break;
                    }
                    break;
                case CalibrationTarget.PullUpResistor:
                    presenter.OnCalibrateCharlieResistor();
                    break;
            }
        }
    }
}
