using System;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;

namespace Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorCalibration
{
    /// <summary>
    /// Defines a model for ambient light sensor calibration.
    /// </summary>
    /// <threadsafety static="false" instance="false"/>
    public class BraretixAmbientLightSensorCalibrationModel : IBraretixAmbientLightSensorCalibrationModel, IActivatable
    {
        private readonly IBraretixIsi braretixIsi;
        private readonly IActionReporting actionReporting;
        private MerakDevicesManager merakDevicesManager;
        private AmbientLightSensorCalibration alsCalibration;

        /// <summary>
        /// Initializes a new instance of the <see cref="BraretixAmbientLightSensorCalibrationModel" /> class.
        /// </summary>
        /// <param name="braretix">Braretix product.</param>
        /// <param name="actionReporting">Object to send action report.</param>
        public BraretixAmbientLightSensorCalibrationModel(IBraretixIsi braretix, IActionReporting actionReporting)
        {
            if (braretix == null)
            {
                throw new ArgumentNullException("braretix");
            }

            if (actionReporting == null)
            {
                throw new ArgumentNullException("actionReporting");
            }

            this.braretixIsi = braretix;
            this.actionReporting = actionReporting;
        }

        /// <summary>
        /// Fired when plug-in has been started.
        /// </summary>
        public event EventHandler<EventArgs> PlugInStarted;

        /// <summary>
        /// Fired when plug-in is stopped.
        /// </summary>
        public event EventHandler<ErrorEventArgs> PlugInStopped;

        /// <summary>
        /// Fired when an unexpected error occurs during the plug-in use.
        /// </summary>
        public event EventHandler<ErrorEventArgs> ErrorOccurred;

        /// <summary>
        /// Fired when the list of reference devices is loaded.
        /// </summary>
        public event EventHandler<ReferenceDevicesChangedEventArgs> ReferenceDevicesLoaded;

        /// <summary>
        /// Fired when the phone's ambient light sensor is calibrated.
        /// </summary>
        public event EventHandler<CalibrationFinishedEventArgs> CalibrationFinished;

        /// <summary>
        /// Activates the plug-in by creating a new calibration object for the activated phone and
        /// fetching the reference phones list.
        /// </summary>
        public void Activate()
        {
            // Replays the current state as both old and new, so activating on a phone that is
            // already ready starts the plug-in at once instead of waiting for a state change.
            BraretixIsiState braretixState = this.braretixIsi.GetState();
            var args = new BraretixIsiStateChangedEventArgs(braretixState, braretixState);
            // Subscribed before the replay, so a state change that arrives during the initial
            // handling is not lost.
            this.braretixIsi.StateChanged += this.HandleBraretixStateChanged;
            this.HandleBraretixStateChanged(this, args);
        }

        /// <summary>
        /// Deactivates plug-in by releasing the active calibration object.
        /// </summary>
        public void Deactivate()
        {
            if (this.alsCalibration != null)
            {
                this.alsCalibration.Release();
            }

            this.braretixIsi.StateChanged -= this.HandleBraretixStateChanged;
            // The false flag makes the presenter show the disconnected warning text.
            Utilities.RaiseEvent<ErrorEventArgs>(this.PlugInStopped, this, new ErrorEventArgs(Properties.Resources.ProductDisconnectedMessage, false));
        }

        /// <summary>
        /// Calibrates the phone's ambient light sensor using the given reference device as a reference.
        /// </summary>
        /// <param name="connectionId">Identifier of the reference phone.</param>
        public void CalibrateDevice(string connectionId)
        {
            // A new wrapper per call; several calibrations started in a row are not serialized
            // here.
            ThreadingWrapper asyncCalibrationQueue = new ThreadingWrapper();

            asyncCalibrationQueue.QueueAsyncJob(delegate
            {
                try
                {
                    // Checked first so a missing reference phone is reported with its own message
                    // rather than as a connection error.
                    if (this.merakDevicesManager.ReferenceDeviceConnected(connectionId))
                    {
                        CalibrationResult result = this.alsCalibration.Calibrate(this.merakDevicesManager.GetCommunicationConnectionFor(connectionId));
                        Utilities.RaiseEvent<CalibrationFinishedEventArgs>(this.CalibrationFinished, this, new CalibrationFinishedEventArgs(result.ReferenceValue, result.CalibratedValue));
                    }
                    else
                    {
                        Utilities.RaiseEvent<ErrorEventArgs>(this.ErrorOccurred, this, new ErrorEventArgs(Properties.Resources.ReferencePhoneNotAvailable, false));
                    }
                }
                catch (NullReferenceException)
                {
                    Utilities.RaiseEvent<ErrorEventArgs>(this.ErrorOccurred, this, new ErrorEventArgs(Properties.Resources.CalibrationFailedDeviceLost, false));
                }
                catch (InvalidOperationException ex)
                {
                    Utilities.RaiseEvent<ErrorEventArgs>(this.ErrorOccurred, this, new ErrorEventArgs(ex.Message, false));
                }
            });
        }

        /// <summary>
        /// Refreshes availability of reference phones by fetching a new list.
        /// </summary>
        public void RefreshReferenceDevices()
        {
            ThreadingWrapper asyncRefreshingQueue = new ThreadingWrapper();

            asyncRefreshingQueue.QueueAsyncJob(delegate
            {
                try
                {
                    // Connections are refreshed before the list is read so that phones plugged in
                    // since the last call are included.
                    this.merakDevicesManager.RefreshConnections();
                    // Reference devices are filtered by the target's connection id so the phone
                    // being calibrated does not list itself.
                    var referenceDevices = this.merakDevicesManager.ReadReferenceDevicesFor(this.alsCalibration.ConnectionId);
                    Utilities.RaiseEvent<ReferenceDevicesChangedEventArgs>(this.ReferenceDevicesLoaded, this, new ReferenceDevicesChangedEventArgs(referenceDevices));
                }
                catch (InvalidOperationException ex)
                {
                    this.ReportOperationFailed(ex);
                }
            });
        }

        private void HandleBraretixStateChanged(object sender, BraretixIsiStateChangedEventArgs args)
        {
            // A null new state counts as not ready and stops the plug-in.
            if (args.NewState != null && args.NewState.IsReady)
            {
                // Each ready transition replaces the calibration object so it points at the
                // current connection; the devices manager is kept.
                if (this.alsCalibration != null)
                {
                    this.alsCalibration.Release();
                }

                if (this.merakDevicesManager == null)
                {
                    this.merakDevicesManager = new MerakDevicesManager();
                }

                this.alsCalibration = new AmbientLightSensorCalibration(this.braretixIsi);
                this.SendActionReport(Properties.Resources.PluginName, ActionStatus.Succeeded, Properties.Resources.PluginStarted);
                Utilities.RaiseEvent<EventArgs>(this.PlugInStarted, this, EventArgs.Empty);
                this.RefreshReferenceDevices();
            }
            else
            {
                // The flag is true only for the replay from Activate, so the presenter keeps the
                // conditions warning instead of the disconnected text.
                Utilities.RaiseEvent<ErrorEventArgs>(this.PlugInStopped, this, new ErrorEventArgs(Properties.Resources.ProductDisconnectedMessage, sender is BraretixAmbientLightSensorCalibrationModel));
            }
        }

        private void SendActionReport(string action, ActionStatus status, string message)
        {
            this.actionReporting.Send(new ActionReport(Properties.Resources.FeatureNameForActionReporting, action, status, message));
        }

        private void ReportOperationFailed(Exception ex)
        {
            Utilities.RaiseEvent<ErrorEventArgs>(this.ErrorOccurred, this, new ErrorEventArgs(Properties.Resources.PluginFailedMessage, ex));
        }
    }
}
