/*
 * Connects the calibration view to the model. It sets up the view's initial look and text, then
 * turns model events into view updates. Buttons call StartCalibration and RefreshReferenceDevices,
 * which reset the view, disable its controls and pass the request on to the model. The model
 * reports results only through events. Each event handler re-enables the controls, so the user can
 * run only one request at a time. Activate and Deactivate pass straight through to the model,
 * whose PlugInStarted and PlugInStopped events show or hide the calibration panel.
 */
using System;
using System.Globalization;
using System.Linq;
using Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorCalibration.Properties;

namespace Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorCalibration
{
    /// <summary>
    /// Presenter. Mediator between view and model.
    /// </summary>
    public class QuattroAmbientLightSensorCalibrationPresenter
    {
        /// <summary>
        /// Reference to model.
        /// </summary>
        private readonly IQuattroAmbientLightSensorCalibrationModel model;

        /// <summary>
        /// Reference to view.
        /// </summary>
        private readonly IQuattroAmbientLightSensorCalibrationView view;

        /// <summary>
        /// Initializes a new instance of the QuattroAmbientLightSensorCalibrationPresenter class from the supplied parameters.
        /// </summary>
        /// <param name="view">
        /// Reference to view.
        /// </param>
        /// <param name="model">
        /// Reference to model.
        /// </param>
        public QuattroAmbientLightSensorCalibrationPresenter(IQuattroAmbientLightSensorCalibrationView view, IQuattroAmbientLightSensorCalibrationModel model)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            // These static helpers get the view and model as arguments, so they run before the
            // fields are set. The event handlers capture the view parameter, not this.view.
            InitializeUiControlsState(view);
            LocalizeStrings(view);
            AttachModelEvents(model, view);

            this.model = model;
            this.view = view;
        }

        /// <summary>
        /// Starts the plug in
        /// </summary>
        public void Activate()
        {
            this.model.Activate();
        }

        /// <summary>
        /// Deactivates the plugin
        /// </summary>
        public void Deactivate()
        {
            this.model.Deactivate();
        }

        /// <summary>
        /// Begin calibration by sending the information to the model object
        /// </summary>
        /// <param name="connectionId">The connection ID</param>
        public void StartCalibration(string connectionId)
        {
            // Clears the previous result and disables Calibrate, Refresh and the phone list so a
            // second request cannot start. The CalibrationFinished or ErrorOccurred handlers
            // enable them again.
            this.view.SetReferenceValue("-");
            this.view.SetCalibratedValue("-");
            this.view.SetCalibrateButtonEnabled(false);
            this.view.SetRefreshButtonEnabled(false);
            this.view.SetReferencePhonesListEnabled(false);
            this.view.SetCalibrationCoefficientValue("-");
            this.view.SetResultVisible(false);
            this.view.SetResultText(string.Empty);

            // The model is expected to report back only through CalibrationFinished or
            // ErrorOccurred, so this call does not return a result.
            this.model.CalibrateDevice(connectionId);
        }

        /// <summary>
        /// Refreshes the reference devices list
        /// </summary>
        public void RefreshReferenceDevices()
        {
            // Empties the value fields and the phone list before asking for a new list. The
            // controls disabled below stay off until the ReferenceDevicesLoaded or ErrorOccurred
            // handler turns them back on.
            this.view.SetReferenceValue("-");
            this.view.SetCalibratedValue("-");
            this.view.SetCalibrationCoefficientValue("-");
            this.view.ClearReferenceDevices();
            this.view.SetReferencePhonesListEnabled(false);
            this.model.RefreshReferenceDevices();
            this.view.SetCalibrateButtonEnabled(false);
            this.view.SetRefreshButtonEnabled(false);
            this.view.SetReferencePhonesListEnabled(false);
        }

        /// <summary>
        /// Makes default view components visibility setup.
        /// </summary>
        /// <param name="view">Reference to AmbientLightSensorCalibration view.</param>
        private static void InitializeUiControlsState(IQuattroAmbientLightSensorCalibrationView view)
        {
            // At start the calibration area is hidden and Calibrate is disabled. The PlugInStarted
            // handler shows the area once the phone is ready.
            view.SetWarningVisible(false);
            view.SetAmbientLightSensorCalibrationVisible(false);
            view.SetCalibrateButtonEnabled(false);
            view.SetResultVisible(false);
            view.SetRefreshButtonImage(Resources.RefreshButton);
        }

        /// <summary>
        /// Sets localized strings to Ambient Light Sensor Calibration view components.
        /// </summary>
        /// <param name="view">Reference to view.</param>
        private static void LocalizeStrings(IQuattroAmbientLightSensorCalibrationView view)
        {
            view.SetPlugInName(Resources.Feature_DisplayName);
            view.SetOverviewText(Resources.OverviewText);
            view.SetHeaderText(Resources.OverviewHeaderText);
            view.SetReferenceBrightnessText(Resources.ReferenceBrightnessText);
            view.SetCalibratedBrightnessText(Resources.CalibratedBrightnessText);
            view.SetCalibrationCoefficientText(Resources.CalibratedCoefficient);
            view.SetCalibrateButtonText(Resources.CalibrateButtonText);
            view.SetResultHeaderText(Resources.ResultHeaderText);
        }

        /// <summary>
        /// Attaches events in model.
        /// </summary>
        /// <param name="model">Reference to model.</param>
        /// <param name="view">Reference to view.</param>
        private static void AttachModelEvents(IQuattroAmbientLightSensorCalibrationModel model, IQuattroAmbientLightSensorCalibrationView view)
        {
            // Each handler goes through Utilities.InvokeIfNeeded because the model may raise
            // events from worker threads, such as the jobs queued by CalibrateDevice and
            // RefreshReferenceDevices.
            model.PlugInStarted += (sender, args) =>
                Utilities.InvokeIfNeeded(
                    view,
                    viewElement =>
                    {
                        viewElement.SetWarningVisible(true);
                        viewElement.SetAmbientLightSensorCalibrationVisible(true);
                        viewElement.SetResultVisible(false);
                        viewElement.SetResultText(string.Empty);
                        viewElement.SetCalibrationPanelVisible(true);
                        viewElement.SetWarningText(Resources.PluginConditionsText);
                        viewElement.SetRefreshButtonEnabled(true);
                        viewElement.SetReferencePhonesListEnabled(true);
                    });

            // The same teardown runs whatever the event arguments hold. It hides the panel, clears
            // the values, disables every control and shows the disconnected warning.
            model.PlugInStopped += (sender, args) =>
                Utilities.InvokeIfNeeded(
                    view,
                    viewElement =>
                    {
                        viewElement.SetCalibrationPanelVisible(false);
                        ClearView(viewElement);
                        viewElement.SetResultText(string.Empty);
                        viewElement.SetResultVisible(false);
                        viewElement.SetCalibrateButtonEnabled(false);
                        viewElement.SetWarningText(Resources.ProductDisconnectedMessage);
                        viewElement.SetRefreshButtonEnabled(false);
                        viewElement.SetReferencePhonesListEnabled(false);
                    });

            // Shows the error message with the failure icon. It then re-enables Calibrate, Refresh
            // and the list so the user can retry, even when no phones are listed.
            model.ErrorOccurred += (sender, args) =>
                Utilities.InvokeIfNeeded(
                    view,
                    viewElement =>
                    {
                        ClearView(viewElement);
                        viewElement.SetResultText(args.Message);
                        viewElement.SetResultVisible(true);
                        viewElement.SetResultIcon(false);
                        viewElement.SetCalibrateButtonEnabled(true);
                        viewElement.SetRefreshButtonEnabled(true);
                        viewElement.SetReferencePhonesListEnabled(true);
                    });

            model.ReferenceDevicesLoaded += (sender, args) =>
                Utilities.InvokeIfNeeded(
                    view,
                    viewElement =>
                    {
                        // The list and the Calibrate button are enabled only when at least one
                        // reference phone came back. With an empty result, only Refresh stays
                        // usable.
                        var anyDevicesFound = args.Devices.Any();

                        viewElement.SetReferencePhonesListEnabled(false);

                        viewElement.SetReferenceDevices(args.Devices.ToList());
                        // List items are shown by their Name property.
                        viewElement.SetDisplayMember("Name");
                        viewElement.SetReferencePhonesListEnabled(anyDevicesFound);
                        viewElement.SetCalibrateButtonEnabled(anyDevicesFound);
                        viewElement.SetResultVisible(false);
                        viewElement.SetResultText(string.Empty);
                        viewElement.SetRefreshButtonEnabled(true);

                    });

            model.CalibrationFinished += (sender, args) =>
                Utilities.InvokeIfNeeded(
                    view,
                    viewElement =>
                    {
                        // The raw values are divided by 1000 and shown in Lux with three decimals.
                        // For example, 12345 becomes 12.345, shown as "12.345 Lux". The
                        // coefficient is divided by 10000 and shown with four decimals, so 15000
                        // becomes 1.5, shown as "1.5000".
                        var calibratedValue = Convert.ToDecimal(args.CalibratedValue) / 1000.0M;
                        var referenceValue = Convert.ToDecimal(args.ReferenceValue) / 1000.0M;
                        var calibrationCoefficient = args.CalibrationCoefficient / 10000.0M;

                        // "N3" uses the current culture, so the group and decimal separators
                        // follow the user's settings. Under en-US, 1234567 shows as "1,234.567
                        // Lux". The invariant culture applies only to the outer "{0} Lux" pattern.
                        viewElement.SetReferenceValue(string.Format(CultureInfo.InvariantCulture, "{0} Lux", referenceValue.ToString("N3")));
                        viewElement.SetCalibratedValue(string.Format(CultureInfo.InvariantCulture, "{0} Lux", calibratedValue.ToString("N3")));
                        viewElement.SetCalibrationCoefficientValue(string.Format(calibrationCoefficient.ToString("N4")));
                        viewElement.SetResultText(Resources.CalibrationSucceeded);
                        viewElement.SetResultIcon(true);
                        viewElement.SetResultVisible(true);
                        viewElement.SetCalibrateButtonEnabled(true);
                        viewElement.SetRefreshButtonEnabled(true);
                        viewElement.SetReferencePhonesListEnabled(true);
                    });
        }

        /// <summary>
        /// Clears views
        /// </summary>
        /// <param name="view">View</param>
        private static void ClearView(IQuattroAmbientLightSensorCalibrationView view)
        {
            // Used by both the PlugInStopped and ErrorOccurred handlers. It makes the warning area
            // visible and resets the three value fields to "-".
            view.SetWarningVisible(true);
            view.SetReferenceValue("-");
            view.SetCalibratedValue("-");
            view.SetCalibrationCoefficientValue("-");
        }
    }
}
