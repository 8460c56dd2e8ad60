/*
 * Connects a passive view to a device model by subscribing to the model's four events and turning
 * each one into view updates. The user's Calibrate or Measure call disables both buttons and shows
 * a waiting cursor, then hands off to the model. The matching finished or error event restores the
 * cursor and re-enables the buttons. The devicePresent flag is shared between handlers and is set
 * only by state-change events. While the product is not connected and ready, results are dropped
 * and the buttons stay disabled.
 */
using Nokia.CareSuite.PlugIns.ChiProximitySensorCalibration.Properties;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.ChiProximitySensorCalibration
{
    public class ChiProximitySensorCalibrationPresenter
    {
        private IChiProximitySensorCalibrationView view;
        private IChiProximitySensorCalibrationModel model;
        /// <summary>
        /// True only after the last state change reported the product as both connected and ready;
        /// the result and error handlers check it before touching the buttons or data.
        /// </summary>
        private bool devicePresent;

        public ChiProximitySensorCalibrationPresenter(IChiProximitySensorCalibrationView view, IChiProximitySensorCalibrationModel model)
        {
            this.view = view;
            this.model = model;

            // Subscriptions are made once, here, and are never removed in the code shown, so the
            // presenter stays attached to the model for as long as the model holds it.
            this.model.ChiTestStateChanged += HandleChiStateChanged;
            this.model.CalibrationFinished += HandleCalibrationFinished;
            this.model.MeasurementFinished += HandleMeasurementFinished;
            this.model.ErrorOccured += HandleErrorOccured;

            this.view.SetOverviewText(Resources.OverviewText);
            this.view.SetPlugInName(Resources.Feature_DisplayName);
        }

        public void Activate()
        {
            // The warning, error text and calibration panel are cleared before the model is
            // activated, so a new session starts with no stale results.
            view.SetWarningVisible(false);
            view.SetErrorMessage(string.Empty);
            view.SetCalibrationDataVisible(false);
            model.Activate();
        }

        public void Deactivate()
        {
            model.Deactivate();
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catches general exceptions, so that all exceptions can be traced and shown to the user.")]
        public void Calibrate()
        {
            view.SetWarningVisible(false);
            view.SetWaitingCursor();
            // Both buttons stay disabled until CalibrationFinished or ErrorOccured re-enables
            // them, which prevents a second request while one is running.
            DisableControls();
            model.Calibrate();
        }

        public void Measure()
        {
            view.SetWarningVisible(false);
            view.SetWaitingCursor();
            DisableControls();
            model.Measure();
        }

        private void SetParameters(ProximitySensorCalibrationResults parameters)
        {
            // The layout is chosen from SensorType, "Alphamon" or "Betamon" as set by the parser,
            // so that the view can show the fields belonging to that sensor.
            view.SetCalibrationDataLayout(parameters.SensorType);
            view.SetManufacturer(parameters.Manufacturer);
            view.SetModel(parameters.Model);
            view.SetPulseCount(parameters.PulseCount);
            view.SetNearToFar(parameters.NearToFar);
            view.SetFarToNear(parameters.FarToNear);
            view.SetLedDriveStrength(parameters.LedDriveStrength);
            view.SetMarginToCrosstalk(parameters.MarginToCrosstalk);
            view.SetThresholdHysteresis(parameters.ThresholdHysteresis);
            view.SetCrosstalk(parameters.Crosstalk);
            view.SetGainCoefficient(parameters.GainCoefficient);
            // Units are appended here rather than in the parser, so the parsed values stay plain
            // numbers.
            view.SetPulseFrequency(parameters.PulseFrequency + " kHz");
            view.SetDutyCycle(parameters.DutyCycle + "%");
            view.SetLedCurrent(parameters.LedCurrent + "mA");
        }

        private void HandleChiStateChanged(object sender, ChiTestStateChangedEventArgs e)
        {
            ChiTestState state = e.NewState;
            // Both conditions must hold; a connected product that is not ready is treated the same
            // as no product.
            if (state.IsProductConnected && state.IsReady)
            {
                devicePresent = true;
                EnableControls();
                // Results from any earlier product are cleared when a ready product appears, so
                // they are not shown against the new one.
                view.SetManufacturer(string.Empty);
                view.SetModel(string.Empty);
                view.SetMeasurementCrosstalk(string.Empty);
                view.SetWarningVisible(false);
                view.SetCalibrationDataVisible(false);
            }
            else
            {
                devicePresent = false;
                DisableControls();
            }
        }

        private void DisableControls()
        {
            view.DisableCalibrationButton();
            view.DisableMeasurementButton();
        }

        private void EnableControls()
        {
            view.EnableCalibrationButton();
            view.EnableMeasurementButton();
        }

        private void HandleErrorOccured(object sender, ChiProximityCalibrationErrorEventArgs e)
        {
            view.SetWarningVisible(true);
            view.SetErrorMessage(e.ErrorMessage);
            view.SetNormalCursor();

            // If the product went away while the request ran, the buttons stay disabled until a
            // later state change reports it ready again.
            if (devicePresent)
            {
                EnableControls();
            }
        }

        private void HandleCalibrationFinished(object sender, ChiProximityCalibrationEventArgs e)
        {
            view.SetNormalCursor();
            // Only the cursor is restored when the product is no longer present; the results are
            // discarded.
            if (devicePresent)
            {
                SetParameters(e.Results);
                EnableControls();
                view.SetCalibrationDataVisible(true);
            }
        }

        private void HandleMeasurementFinished(object sender, ChiProximityMeasurementEventArgs e)
        {
            view.SetNormalCursor();
            if (devicePresent)
            {
                view.SetMeasurementCrosstalk(e.Crosstalk);
                EnableControls();
            }
        }
    }
}
