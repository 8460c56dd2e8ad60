/*
 * Drives the proximity calibration screen: user actions start model jobs, and model events update
 * the view. The constructor subscribes to all four model events and puts the view in a disabled,
 * waiting state; Activate then lets the model report the current connection state, which enables
 * the buttons. Two flags gate the buttons: devicePresent follows the connection and
 * referenceAvailable is set only after a measurement or calibration finishes, so on a freshly
 * connected phone Measure must run before Calibrate is enabled.
 */
using System;
using System.Globalization;

using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.BraretixProximitySensorCalibration
{
    /// <summary>
    /// Presenter class for Proximity Sensor Calibration.
    /// </summary>
    public class BraretixProximitySensorCalibrationPresenter
    {
        private IBraretixProximitySensorCalibrationView view;
        private IBraretixProximitySensorCalibrationModel model;
        /// <summary>
        /// Set from the last connection state; finished results are ignored while it is false.
        /// </summary>
        private bool devicePresent;
        /// <summary>
        /// True once a measurement or calibration has finished since the last connect or ClearView;
        /// gates the Calibrate button.
        /// </summary>
        private bool referenceAvailable;

        /// <summary>
        /// Initializes a new instance of the <see cref="BraretixProximitySensorCalibrationPresenter"/> class.
        /// </summary>
        /// <param name="view">Proximity Sensor Calibration view.</param>
        /// <param name="model">Proximity Sensor Calibration model.</param>
        public BraretixProximitySensorCalibrationPresenter(IBraretixProximitySensorCalibrationView view, IBraretixProximitySensorCalibrationModel model)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            this.view = view;
            this.model = model;

            // Subscribed before any view setup and never removed here; Deactivate only detaches
            // the model from the ISI service.
            this.model.BraretixIsiStateChanged += new EventHandler<BraretixIsiStateChangedEventArgs>(this.HandleBraretixStateChanged);
            this.model.CalibrationFinished += new EventHandler<BraretixProximityCalibrationEventArgs>(this.HandleCalibrationFinished);
            this.model.MeasurementFinished += new EventHandler<BraretixProximityMeasurementEventArgs>(this.HandleMeasurementFinished);
            this.model.ErrorOccurred += new EventHandler<BraretixProximityCalibrationErrorEventArgs>(this.HandleErrorOccurred);

            this.view.SetOverviewText(Properties.Resources.OverviewText);

            this.view.SetPlugInName(Properties.Resources.Feature_DisplayName);

            this.view.SetWarningVisible(true);

            view.SetErrorMessage(Properties.Resources.PluginConditionsText);
            // Both buttons stay off until the model reports a connected phone.
            this.EnableControls(false);

            this.view.SetResultVisible(false);
            this.view.SetResultText(string.Empty);
        }

        /// <summary>
        /// Prepares the presenter for use.
        /// </summary>
        public void Activate()
        {
            // The model subscribes to ISI state changes and immediately replays the current state,
            // so HandleBraretixStateChanged runs once right away.
            model.Activate();
        }

        /// <summary>
        /// Frees resources used by the presenter.
        /// </summary>
        public void Deactivate()
        {
            model.Deactivate();
        }

        /// <summary>
        /// Starts calibration process.
        /// </summary>
        public void Calibrate(int referenceProximity)
        {
            // Both buttons are disabled until the model raises CalibrationFinished or
            // ErrorOccurred, so a second job cannot be started from the view while one runs.
            view.SetCalibratedValue("-");
            view.SetWaitingCursor();
            view.SetResultVisible(false);
            EnableControls(false);
            view.SetResultText(string.Empty);
            this.model.Calibrate(referenceProximity);
        }

        /// <summary>
        /// Starts measuring process.
        /// </summary>
        public void Measure()
        {
            view.SetErrorMessage(Properties.Resources.PluginConditionsText);
            view.SetWaitingCursor();
            EnableControls(false);
            // ClearView resets referenceAvailable, so Calibrate stays unavailable unless this
            // measurement succeeds.
            ClearView();
            model.Measure();
        }

        private void HandleBraretixStateChanged(object sender, BraretixIsiStateChangedEventArgs e)
        {
            BraretixIsiState state = e.NewState;

            // On connect the reference from any earlier phone is discarded and only Measure is
            // enabled: EnableControls(true) turns both buttons on, then Calibrate is switched off
            // again.
            if (state.IsProductConnected)
            {
                this.devicePresent = true;
                this.referenceAvailable = false;
                EnableControls(true);
                view.SetCalibrateButtonEnabled(false);
                view.SetErrorMessage(Properties.Resources.PluginConditionsText);
                view.SetWarningVisible(true);
            }
            else
            {
                // referenceAvailable is left as is here; the next connect resets it.
                this.devicePresent = false;
                EnableControls(false);
            }
        }

        private void EnableControls(bool enable)
        {
            view.SetCalibrateButtonEnabled(enable);
            view.SetMeasurementButtonEnabled(enable);
        }

        private void HandleErrorOccurred(object sender, BraretixProximityCalibrationErrorEventArgs e)
        {
            this.view.SetWarningVisible(true);
            this.view.SetErrorMessage(e.ErrorMessage);
            this.view.SetNormalCursor();
            this.view.SetResultText(Properties.Resources.CalibrationFailed);
            this.view.SetResultIcon(false);
            this.view.SetResultVisible(true);
            // The buttons are turned back on only if the phone is still connected; Calibrate also
            // needs a reference value from a finished run.
            view.SetMeasurementButtonEnabled(devicePresent);
            view.SetCalibrateButtonEnabled(devicePresent && referenceAvailable);
        }

        private void HandleCalibrationFinished(object sender, BraretixProximityCalibrationEventArgs e)
        {
            this.view.SetNormalCursor();

            // If the phone was unplugged while the job ran, only the cursor is restored and the
            // result is dropped.
            if (devicePresent)
            {
                this.view.SetReferenceValue(string.Format(CultureInfo.InvariantCulture, "{0}", e.ReferenceValue));
                this.view.SetCalibratedValue(string.Format(CultureInfo.InvariantCulture, "{0}", e.CalibratedValue));
                this.view.SetResultText(Properties.Resources.CalibrationSucceeded);
                this.view.SetResultIcon(true);
                this.view.SetResultVisible(true);
                this.referenceAvailable = true;
                this.EnableControls(true);
            }
        }

        private void HandleMeasurementFinished(object sender, BraretixProximityMeasurementEventArgs e)
        {
            this.view.SetNormalCursor();

            if (this.devicePresent)
            {
                // The measured value travels in ReferenceValue and is shown as the reference;
                // receiving it enables Calibrate.
                this.view.SetReferenceValue(string.Format(CultureInfo.InvariantCulture, "{0}", e.ReferenceValue));
                this.referenceAvailable = true;
                this.EnableControls(true);
            }
        }

        /// <summary>
        /// Used by Measure to drop the previous reference and calibrated values before a new run.
        /// </summary>
        private void ClearView()
        {
            this.view.SetWarningVisible(true);
            this.referenceAvailable = false;
            this.view.SetReferenceValue("-");
            this.view.SetCalibratedValue("-");
            this.view.SetResultVisible(false);
        }
    }
}
