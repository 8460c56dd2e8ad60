/*
 * Connects a calibration view to its model. The constructor sets the starting control state and
 * the localized texts, then subscribes handlers to every model event before it stores its fields.
 * The user actions, StartCalibration and RefreshReferenceDevices, disable the inputs and then hand
 * the work to the model. Only the model's events turn those controls back on. Each handler runs
 * its view updates through InvokeIfNeeded, so the model may raise events from any thread.
 */
using System;
using System.Globalization;
using System.Linq;

namespace Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorCalibration
{
    /// <summary>
    /// Defines a presenter for ambient light sensor calibration.
    /// </summary>
    /// <threadsafety static="false" instance="false"/>
    public class BraretixAmbientLightSensorCalibrationPresenter
    {
        /// <summary>
        /// Only the public methods use these fields; the event handlers capture the constructor
        /// parameters instead.
        /// </summary>
        private readonly IBraretixAmbientLightSensorCalibrationModel model;
        private readonly IBraretixAmbientLightSensorCalibrationView view;

        /// <summary>
        /// Initializes a new instance of the <see cref="BraretixAmbientLightSensorCalibrationPresenter" /> class.
        /// </summary>
        /// <param name="view">View.</param>
        /// <param name="model">Model.</param>
        public BraretixAmbientLightSensorCalibrationPresenter(IBraretixAmbientLightSensorCalibrationView view, IBraretixAmbientLightSensorCalibrationModel model)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            // The handlers are attached here, in the constructor, so they are already in place
            // before Activate can make the model raise PlugInStarted or PlugInStopped.
            InitializeUiControlsState(view);
            LocalizeStrings(view);
            AttachModelEvents(model, view);

            this.model = model;
            this.view = view;
        }

        /// <summary>
        /// Activates the presenter.
        /// </summary>
        public void Activate()
        {
            // The model may raise its start or stop event synchronously during this call, and the
            // handlers attached in the constructor pick it up.
            this.model.Activate();
        }

        /// <summary>
        /// Deactivates the presenter.
        /// </summary>
        public void Deactivate()
        {
            this.model.Deactivate();
        }

        /// <summary>
        /// Starts calibration process to the given device.
        /// </summary>
        /// <param name="connectionId">The connection identifier of the phone to be calibrated.</param>
        public void StartCalibration(string connectionId)
        {
            // The shown values are reset to "-" and every input is locked, so a second calibration
            // cannot start while one is running. A later CalibrationFinished or ErrorOccurred
            // event unlocks them.
            this.view.SetReferenceValue("-");
            this.view.SetCalibratedValue("-");
            this.view.SetCalibrateButtonEnabled(false);
            this.view.SetRefreshButtonEnabled(false);
            this.view.SetReferencePhonesListEnabled(false);
            this.view.SetResultVisible(false);
            this.view.SetResultText(string.Empty);
            // The model queues the calibration as an asynchronous job, so this call returns before
            // any result exists.
            this.model.CalibrateDevice(connectionId);
        }

        /// <summary>
        /// Refreshes availability of reference phones by fetching a new list.
        /// </summary>
        public void RefreshReferenceDevices()
        {
            this.view.SetReferenceValue("-");
            this.view.SetCalibratedValue("-");
            // The old list is cleared before the new request, so a stale device cannot be picked
            // while the refresh runs.
            this.view.ClearReferenceDevices();
            this.view.SetReferencePhonesListEnabled(false);
            this.model.RefreshReferenceDevices();
            // The buttons stay disabled until a ReferenceDevicesLoaded or ErrorOccurred handler
            // turns them back on.
            this.view.SetCalibrateButtonEnabled(false);
            this.view.SetRefreshButtonEnabled(false);
            this.view.SetReferencePhonesListEnabled(false);
        }

        /// <summary>
        /// The calibration section starts hidden and calibrate starts disabled; the PlugInStarted
        /// handler shows the section.
        /// </summary>
        private static void InitializeUiControlsState(IBraretixAmbientLightSensorCalibrationView view)
        {
            view.SetWarningVisible(false);
            view.SetAmbientLightSensorCalibrationVisible(false);
            view.SetCalibrateButtonEnabled(false);
            view.SetResultVisible(false);
            view.SetRefreshButtonImage(Properties.Resources.RefreshButton);
        }

        /// <summary>
        /// These are fixed texts. The warning text set here is later swapped for the disconnect
        /// message by the stop handler and restored by the start handler.
        /// </summary>
        private static void LocalizeStrings(IBraretixAmbientLightSensorCalibrationView view)
        {
            view.SetPlugInName(Properties.Resources.Feature_DisplayName);
            view.SetOverviewText(Properties.Resources.OverviewText);
            view.SetHeaderText(Properties.Resources.OverviewHeaderText);
            view.SetReferenceBrightnessText(Properties.Resources.ReferenceBrightnessText);
            view.SetCalibratedBrightnessText(Properties.Resources.CalibratedBrightnessText);
            view.SetWarningText(Properties.Resources.PluginConditionsText);
            view.SetCalibrateButtonText(Properties.Resources.CalibrateButtonText);
            view.SetResultHeaderText(Properties.Resources.ResultHeaderText);
        }

        private static void AttachModelEvents(IBraretixAmbientLightSensorCalibrationModel model, IBraretixAmbientLightSensorCalibrationView view)
        {
            // Start shows the panel and enables refresh and the list, but not calibrate, which
            // waits until reference devices have loaded.
            model.PlugInStarted += (sender, args) =>
            {
                Utilities.InvokeIfNeeded<IBraretixAmbientLightSensorCalibrationView>(view, viewElement =>
                {
                    viewElement.SetWarningVisible(true);
                    viewElement.SetAmbientLightSensorCalibrationVisible(true);
                    viewElement.SetResultVisible(false);
                    viewElement.SetResultText(string.Empty);
                    viewElement.SetCalibrationPanelVisible(true);
                    viewElement.SetWarningText(Properties.Resources.PluginConditionsText);
                    viewElement.SetRefreshButtonEnabled(true);
                    viewElement.SetReferencePhonesListEnabled(true);
                });
            };

            // Stop hides the panel and disables every input, so nothing can be used until the next
            // start event.
            model.PlugInStopped += (sender, args) =>
            {
                Utilities.InvokeIfNeeded<IBraretixAmbientLightSensorCalibrationView>(view, viewElement =>
                {
                    viewElement.SetCalibrationPanelVisible(false);
                    ClearView(viewElement);
                    viewElement.SetResultText(string.Empty);
                    viewElement.SetResultVisible(false);
                    viewElement.SetCalibrateButtonEnabled(false);

                    // The warning becomes the disconnect message only when PlugInActivation is
                    // false; otherwise the conditions text already shown is kept.
                    if (!args.PlugInActivation)
                    {
                        viewElement.SetWarningText(Properties.Resources.ProductDisconnectedMessage);
                    }

                    viewElement.SetRefreshButtonEnabled(false);
                    viewElement.SetReferencePhonesListEnabled(false);
                });
            };

            // An error shows its message with the failure icon and re-enables all inputs so the
            // user can retry or refresh.
            model.ErrorOccurred += (sender, args) =>
            {
                Utilities.InvokeIfNeeded<IBraretixAmbientLightSensorCalibrationView>(view, viewElement =>
                {
                    ClearView(viewElement);
                    viewElement.SetResultText(args.Message);
                    viewElement.SetResultVisible(true);
                    viewElement.SetResultIcon(false);
                    viewElement.SetCalibrateButtonEnabled(true);
                    viewElement.SetRefreshButtonEnabled(true);
                    viewElement.SetReferencePhonesListEnabled(true);
                });
            };

            model.ReferenceDevicesLoaded += (sender, args) =>
            {
                Utilities.InvokeIfNeeded<IBraretixAmbientLightSensorCalibrationView>(view, viewElement =>
                {
                    // With no devices found the calibrate button and the list stay disabled.
                    bool devicesFound = args.Devices.Any();
                    // The list is disabled while its data source is replaced, and re-enabled
                    // afterwards only if the device sequence is non-empty.
                    viewElement.SetReferencePhonesListEnabled(false);
                    viewElement.SetReferenceDevices(args.Devices.ToList());
                    // "Name" is the member of each device object that the list displays.
                    viewElement.SetDisplayMember("Name");
                    viewElement.SetReferencePhonesListEnabled(devicesFound);
                    viewElement.SetCalibrateButtonEnabled(devicesFound);
                    viewElement.SetResultVisible(false);
                    viewElement.SetResultText(string.Empty);
                    viewElement.SetRefreshButtonEnabled(true);
                });
            };

            model.CalibrationFinished += (sender, args) =>
            {
                Utilities.InvokeIfNeeded<IBraretixAmbientLightSensorCalibrationView>(view, viewElement =>
                {
                    // InvariantCulture keeps the number format the same on every locale; a
                    // reference value of 250 is shown as "250 Lux".
                    viewElement.SetReferenceValue(string.Format(CultureInfo.InvariantCulture, "{0} Lux", args.ReferenceValue));
                    viewElement.SetCalibratedValue(string.Format(CultureInfo.InvariantCulture, "{0} Lux", args.CalibratedValue));
                    viewElement.SetResultText(Properties.Resources.CalibrationSucceeded);
                    viewElement.SetResultIcon(true);
                    viewElement.SetResultVisible(true);
                    viewElement.SetCalibrateButtonEnabled(true);
                    viewElement.SetRefreshButtonEnabled(true);
                    viewElement.SetReferencePhonesListEnabled(true);
                });
            };
        }

        /// <summary>
        /// The stop and error handlers share this reset, which shows the warning and puts both
        /// values back to "-".
        /// </summary>
        private static void ClearView(IBraretixAmbientLightSensorCalibrationView view)
        {
            view.SetWarningVisible(true);
            view.SetReferenceValue("-");
            view.SetCalibratedValue("-");
        }
    }
}
