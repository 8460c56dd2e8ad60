/*
 * Connects a view to the ambient light sensor calibration model and keeps the controls in step
 * with the model's state. The constructor sets the starting control state and labels, then
 * attaches handlers to every model event. Each handler reaches the view through
 * Utilities.InvokeIfNeeded, because the model raises events from queued background jobs.
 * StartCalibration and RefreshReferenceDevices disable the controls and show placeholders before
 * calling the model, which queues the work and returns at once. The controls come back only when a
 * later CalibrationFinished, ErrorOccured or ReferenceDevicesLoaded event reaches its handler.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Nokia.CareSuite.PlugIns.ChiAmbientLightSensorCalibration.Properties;

namespace Nokia.CareSuite.PlugIns.ChiAmbientLightSensorCalibration
{
    /// <summary>
    /// A presenter for the plug-in.
    /// </summary>
    public class ChiAmbientLightSensorCalibrationPresenter
    {
        /// <summary>
        /// Application logic layer which provides ambient light sensor calibration.
        /// </summary>
        private readonly IChiAmbientLightSensorCalibrationModel model;

        /// <summary>
        /// User interface layer, responsible for getting and
        /// displaying information for user from application logic layer.
        /// </summary>
        private readonly IChiAmbientLightSensorCalibrationView view;

        /// <summary>
        /// Initializes a new instance of the
        /// ChiAmbientLightSensorCalibrationPresenter class. 
        /// </summary>
        /// <param name="view"> User interface layer, responsible for getting and
        /// displaying information for user from application logic layer.</param>
        /// <param name="model"> Application logic layer.</param>
        public ChiAmbientLightSensorCalibrationPresenter(
                                            IChiAmbientLightSensorCalibrationView view, 
                                            IChiAmbientLightSensorCalibrationModel model)
        {
            // Both arguments are checked before anything else runs, because the static helpers
            // below dereference them straight away.
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            // The helpers take the parameters rather than the fields, so they can run before the
            // fields are set. The handlers are attached here, before Activate can be called, so
            // the events that Activate may raise already have a receiver.
            InitializeUIControlsState(view);
            LocalizeStrings(view);
            AttachModelEvents(model, view);

            this.model = model;
            this.view = view;
        }

        /// <summary>
        /// Activates presenter
        /// </summary>
        public void Activate()
        {
            // The model subscribes to phone state changes and handles the current state at once,
            // so PlugInStarted or PlugInStopped can be raised during this call.
            model.Activate();
        }

        /// <summary>
        /// Deactivates presenter
        /// </summary>
        public void Deactivate()
        {
            // The model releases its calibration object and raises PlugInStopped, so the view is
            // reset by the handler attached in the constructor.
            model.Deactivate();
        }

        /// <summary>
        /// Starts the calibration.
        /// </summary>
        /// <param name="connectionId">
        /// The id of the connection of the chosen reference device.
        /// </param>
        public void StartCalibration(string connectionId)
        {
            // Old results are replaced with "-", and every action control is disabled so no second
            // calibration or refresh can start while the queued job runs.
            view.SetReferenceValue("-");
            view.SetCalibratedValue("-");
            view.SetCalibrateButtonEnabled(false);
            view.SetRefreshButtonEnabled(false);
            view.SetReferencePhonesListEnabled(false);
            view.SetCalibrationCoefficientValue("-");
            view.SetResultVisible(false);
            view.SetResultText(string.Empty);

            // This returns after the job is queued. The result, or an error, arrives later through
            // CalibrationFinished or ErrorOccured, and both handlers re-enable the controls.
            model.CalibrateDevice(connectionId);
        }

        /// <summary>
        /// Refreshes the reference devices.
        /// </summary>
        public void RefreshReferenceDevices()
        {
            view.SetReferenceValue("-");
            view.SetCalibratedValue("-");
            view.SetCalibrationCoefficientValue("-");
            view.ClearReferenceDevices();
            view.SetReferencePhonesListEnabled(false);
            // The model only queues the device read here. The list and calibrate button come back
            // through the ReferenceDevicesLoaded handler, or through ErrorOccured if the read
            // throws.
            model.RefreshReferenceDevices();
            view.SetCalibrateButtonEnabled(false);
            view.SetRefreshButtonEnabled(false);
            view.SetReferencePhonesListEnabled(false);
        }

        /// <summary>
        /// Initializes the ui controls state.
        /// </summary>
        /// <param name="view"> User interface layer.</param>
        private static void InitializeUIControlsState(IChiAmbientLightSensorCalibrationView view)
        {
            // The calibration area stays hidden and Calibrate stays disabled until the model
            // reports PlugInStarted and a device list arrives.
            view.SetWarningVisible(false);
            view.SetAmbientLightSensorCalibrationVisible(false);
            view.SetCalibrateButtonEnabled(false);
            view.SetResultVisible(false);
            view.SetRefreshButtonImage(Resources.RefreshButton);
        }

        /// <summary>
        /// Sets texts in the view.
        /// </summary>
        /// <param name="view">The view.</param>
        private static void LocalizeStrings(IChiAmbientLightSensorCalibrationView view)
        {
            view.SetPlugInName(Resources.Feature_DisplayName);
            view.SetOverviewText(Resources.OverviewText);
            view.SetHeaderText(Resources.OverviewHeaderText);
            view.SetReferenceBrightnessText(Resources.ReferenceBrightnessText);
            view.SetCalibratedBrightnessText(Resources.CalibratedBrightnessText);
            // The label shows the model's acceptance range. With the limits 0.1m and 5.0m it reads
            // "<caption> (0.1 - 5.0):", because a decimal keeps its trailing zero and the
            // invariant culture always uses a dot.
            view.SetCalibrationCoefficientText(string.Format(
                CultureInfo.InvariantCulture,
                "{0} ({1} - {2}):",
                Resources.CalibratedCoefficient,
                ChiAmbientLightSensorCalibrationModel.CoefficientLimitLow,
                ChiAmbientLightSensorCalibrationModel.CoefficientLimitHigh));
            view.SetCalibrateButtonText(Resources.CalibrateButtonText);
            view.SetResultHeaderText(Resources.ResultHeaderText);
        }

        /// <summary>
        /// Attaches the model events.
        /// </summary>
        /// <param name="model">Application logic layer.</param>
        /// <param name="view">User interface layer.</param>
        private static void AttachModelEvents(IChiAmbientLightSensorCalibrationModel model, IChiAmbientLightSensorCalibrationView view)
        {
            // PlugInStarted shows the panel and enables Refresh and the device list. Calibrate is
            // left alone until devices load.
            model.PlugInStarted += (sender, args) => Utilities.InvokeIfNeeded(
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

            // PlugInStopped is raised when the phone is not ready and on Deactivate. It hides the
            // panel and disables every action.
            model.PlugInStopped += (sender, args) => Utilities.InvokeIfNeeded(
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

            // ErrorOccured shows the model's message with the failure icon and re-enables the
            // controls so the user can retry.
            model.ErrorOccured += (sender, args) => Utilities.InvokeIfNeeded(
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

            model.ReferenceDevicesLoaded += (sender, args) => Utilities.InvokeIfNeeded(
                view,
                viewElement =>
                {
                    // The result is computed first so that the list and Calibrate are enabled only
                    // when at least one device exists. With an empty list both stay disabled, but
                    // Refresh is still enabled.
                    bool doDevicesExist = args.Devices.Any();
                    viewElement.SetReferencePhonesListEnabled(false);
                    viewElement.SetReferenceDevices(args.Devices.ToList());
                    // The list shows each device's Name property.
                    viewElement.SetDisplayMember("Name");
                    viewElement.SetReferencePhonesListEnabled(doDevicesExist);
                    viewElement.SetCalibrateButtonEnabled(doDevicesExist);
                    viewElement.SetResultVisible(false);
                    viewElement.SetResultText(string.Empty);
                    viewElement.SetRefreshButtonEnabled(true);
                });

            model.CalibrationFinished += (sender, args) => Utilities.InvokeIfNeeded(
                view,
                viewElement =>
                {
                    // Convert raw data to defined value like calibrated data.
                    var calibratedValue = Convert.ToDecimal(args.CalibratedValue) / 1000.0m;
                    // Both raw values are in thousandths of a lux. For example, 12345 becomes
                    // 12.345m, shown as "12.345 Lux". N3 is formatted in the current culture,
                    // because only the outer Format call uses the invariant culture.
                    var referenceValue = Convert.ToDecimal(args.ReferenceValue) / 1000.0m;

                    viewElement.SetReferenceValue(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "{0} Lux",
                            referenceValue.ToString("N3")));

                    viewElement.SetCalibratedValue(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "{0} Lux",
                            calibratedValue.ToString("N3")));

                    // The coefficient is shown unrounded, in the invariant culture.
                    viewElement.SetCalibrationCoefficientValue(
                        args.CalibrationCoefficient.ToString(CultureInfo.InvariantCulture));

                    // On failure, the model's reason text is added after the generic failure
                    // message. When the coefficient is outside the limits, that text is
                    // "(coefficient is outside allowed limits)".
                    viewElement.SetResultText(
                        args.ResultSuccess
                            ? Resources.CalibrationSucceeded
                            : Resources.CalibrationFailed + args.ResultText);
                    viewElement.SetResultIcon(args.ResultSuccess);
                    viewElement.SetResultVisible(true);
                    viewElement.SetCalibrateButtonEnabled(true);
                    viewElement.SetRefreshButtonEnabled(true);
                    viewElement.SetReferencePhonesListEnabled(true);
                });
        }

        /// <summary>
        /// Clears the view.
        /// </summary>
        /// <param name="view">The view.</param>
        private static void ClearView(IChiAmbientLightSensorCalibrationView view)
        {
            // Shared by the stop and error handlers. It shows the warning area and resets the
            // three measured values to "-".
            view.SetWarningVisible(true);
            view.SetReferenceValue("-");
            view.SetCalibratedValue("-");
            view.SetCalibrationCoefficientValue("-");
        }
    }
}
