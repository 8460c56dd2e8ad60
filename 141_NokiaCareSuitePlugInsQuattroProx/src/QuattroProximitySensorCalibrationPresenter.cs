/*
 * Connects the calibration view to the model: the constructor subscribes to the model's four
 * events, and Calibrate or Measure disable both buttons, show a waiting cursor and hand the work
 * to the model, which runs it on a worker thread and reports back through those events. The
 * handlers restore the normal cursor and show results or errors. The devicePresent flag, kept up
 * to date from connection-state events, decides whether the buttons come back on. Activate makes
 * the model report the current connection state at once, so the buttons match the device from the
 * start.
 */
using System;
using Nokia.Chi.Product.Sensors;
using System.Diagnostics.CodeAnalysis;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Chi.Connectivity;
using Nokia.CareSuite.PlugIns.QuattroProximitySensorCalibration.Properties;

namespace Nokia.CareSuite.PlugIns.QuattroProximitySensorCalibration
{
    /// <summary>
    /// Presenter for proximity sensor calibration plugin section
    /// </summary>
    public class QuattroProximitySensorCalibrationPresenter
    {
        private IQuattroProximitySensorCalibrationView view;
        private IQuattroProximitySensorCalibrationModel model;
        /// <summary>
        /// Set only by HandleChiStateChanged; the finish and error handlers read it so a device
        /// that dropped mid-run does not get its buttons re-enabled or stale results shown.
        /// </summary>
        private bool devicePresent;

        /// <summary>
        /// Initializes a new instance of the QuattroProximitySensorCalibrationPresenter class
        /// </summary>
        /// <param name="view">UI</param>
        /// <param name="model">application logic</param>
        public QuattroProximitySensorCalibrationPresenter(IQuattroProximitySensorCalibrationView view, IQuattroProximitySensorCalibrationModel model)
        {
            this.view = view;
            this.model = model;
            
            // Subscribing here, before Activate, ensures the immediate state report raised by
            // model.Activate is not missed.
            this.model.ChiTestStateChanged += new EventHandler<ChiTestStateChangedEventArgs>(HandleChiStateChanged);
            this.model.CalibrationFinished += new EventHandler<QuattroProximityCalibrationEventArgs>(HandleCalibrationFinished);
            this.model.MeasurementFinished += new EventHandler<QuattroProximityMeasurementEventArgs>(HandleMeasurementFinished);
            this.model.ErrorOccurred += new EventHandler<QuattroProximityCalibrationErrorEventArgs>(HandleErrorOccurred);

            this.view.SetOverviewText(Properties.Resources.OverviewText);
            this.view.SetPlugInName(Resources.Feature_DisplayName);
        }

        /// <summary>
        /// Activate the feature
        /// </summary>
        public void Activate()
        {
            view.SetWarningVisible(false);
            view.SetErrorMessage(string.Empty);
            view.SetCalibrationDataVisible(false);

            // The model subscribes to connection changes and immediately raises the current state,
            // so HandleChiStateChanged runs inside this call and sets the buttons after the resets
            // above.
            model.Activate();
        }

        /// <summary>
        /// Deactivate the feature
        /// </summary>
        public void Deactivate()
        {
            model.Deactivate();
        }

        /// <summary>
        /// Starts the proximity sensor calibration
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catches general exceptions, so that all exceptions can be traced and shown to the user.")]
        public void Calibrate()
        {
            view.SetWarningVisible(false);
            view.SetWaitingCursor();
            // Buttons stay disabled until a finish or error event arrives, which blocks a second
            // run from starting while one is in progress.
            DisableControls();

            // Returns once the worker is started; the outcome arrives later through
            // CalibrationFinished or ErrorOccurred.
            model.Calibrate();
        }

        /// <summary>
        /// Measures the proximity sensor crosstalk
        /// </summary>
        public void Measure()
        {
            view.SetWarningVisible(false);
            view.SetWaitingCursor();
            DisableControls();

            model.Measure();
        }

        private void SetParameters(ProximitySensorCalibrationResults parameters)
        {
            view.SetNearToFar(parameters.NearToFar);
            view.SetFarToNear(parameters.FarToNear);
            view.SetCrosstalk(parameters.Crosstalk);
        }

        private void HandleChiStateChanged(object sender, ChiTestStateChangedEventArgs e)
        {
            // On connect, the old measured crosstalk, warning and calibration data are cleared so
            // nothing from an earlier device stays on screen.
            ChiTestState newState = e.NewState;
            if (newState.IsProductConnected)
            {
                this.devicePresent = true;
                EnableControls();

                //Measured crosstalk value reset
                view.SetMeasurementCrosstalk(string.Empty);
                view.SetWarningVisible(false);
                view.SetCalibrationDataVisible(false);                
            }
            else
            {
                this.devicePresent = false;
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

        /// <summary>
        /// The warning and message are shown even when no device is present; only re-enabling the
        /// buttons depends on the flag.
        /// </summary>
        private void HandleErrorOccurred(object sender, QuattroProximityCalibrationErrorEventArgs e)
        {
            view.SetWarningVisible(true);
            view.SetErrorMessage(e.ErrorMessage);
            view.SetNormalCursor();

            if (this.devicePresent)
            {
                EnableControls();
            }
        }

        private void HandleCalibrationFinished(object sender, QuattroProximityCalibrationEventArgs e)
        {
            
            view.SetNormalCursor();

            // With no device, the results are dropped and only the cursor is restored, leaving the
            // buttons disabled.
            if (this.devicePresent)
            {
                SetParameters(e.Results);
                EnableControls();

                view.SetCalibrationDataVisible(true);
            }
        }

        private void HandleMeasurementFinished(object sender, QuattroProximityMeasurementEventArgs e)
        {
            view.SetNormalCursor();

            if (this.devicePresent)
            {
                // The crosstalk arrives as a string, so it is shown exactly as the worker
                // formatted it.
                view.SetMeasurementCrosstalk(e.Crosstalk);
                EnableControls();
            }
        }
    }
}
