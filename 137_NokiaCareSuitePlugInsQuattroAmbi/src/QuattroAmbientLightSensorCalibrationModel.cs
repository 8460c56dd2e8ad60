namespace Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorCalibration
{
    using System;
    using System.Collections.Generic;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.Reporting.ActionReporting;
    using PlugIns.QuattroAmbientLightSensorCalibration.Properties;

    /// <summary>
    /// Quattro Ambient light sensor calibration model
    /// </summary>
    public class QuattroAmbientLightSensorCalibrationModel : IQuattroAmbientLightSensorCalibrationModel, IActivatable
    {
        /// <summary>
        /// Used as chi test
        /// </summary>
        private readonly IChiTest chiTest;

        /// <summary>
        /// Used for action reporting
        /// </summary>
        private readonly IActionReporting actionReporting;

        /// <summary>
        /// Created lazily on the first ready state and then reused across reconnects.
        /// </summary>
        private FuseDevicesManager fuseDevicesManager;

        /// <summary>
        /// Replaced on every ready state; the previous instance is released first.
        /// </summary>
        private AmbientLightSensorCalibration alsCalibration;

        /// <summary>
        /// Orders the activation call against state-changed events.
        /// </summary>
        private readonly object stateSync = new object();

        /// <summary>
        /// Initializes a new instance of the QuattroAmbientLightSensorCalibrationModel class
        /// </summary>
        /// <param name="chi">IChiTest object</param>
        /// <param name="actionReporting">action reporting object</param>
        public QuattroAmbientLightSensorCalibrationModel(IChiTest chi, IActionReporting actionReporting)
        {
            if (chi == null)
            {
                throw new ArgumentNullException("chi");
            }

            if (actionReporting == null)
            {
                throw new ArgumentNullException("actionReporting");
            }

            this.chiTest = chi;
            this.actionReporting = actionReporting;
        }

        /// <summary>
        /// Fired when plug in starts.
        /// </summary>
        public event EventHandler<EventArgs> PlugInStarted;

        /// <summary>
        /// Fired when plug in stops.
        /// </summary>
        public event EventHandler<ErrorEventArgs> PlugInStopped;

        /// <summary>
        /// Fired when error occurs.
        /// </summary>
        public event EventHandler<ErrorEventArgs> ErrorOccurred;

        /// <summary>
        /// Fired when the reference devices are loaded.
        /// </summary>
        public event EventHandler<ReferenceDevicesChangedEventArgs> ReferenceDevicesLoaded;

        /// <summary>
        /// Calibration finished.
        /// </summary>
        public event EventHandler<CalibrationFinishedEventArgs> CalibrationFinished;

        /// <summary>
        /// Enables the plugin
        /// </summary>
        public void Activate()
        {
            // The current state is passed as both old and new so the handler runs once for a phone
            // that is already connected.
            lock (this.stateSync)
            {
                // Subscribing before the manual call means a state change arriving in between is still
                // handled.
                this.chiTest.StateChanged += this.OnChiStateChanged;
                var currentState = this.chiTest.GetState();
                var eventArgs = new ChiTestStateChangedEventArgs(currentState, currentState);
                this.HandleChiStateChanged(this, eventArgs);
            }
        }

        /// <summary>
        /// Disables the plugin
        /// </summary>
        public void Deactivate()
        {
            this.chiTest.StateChanged -= this.OnChiStateChanged;
            Utilities.RaiseEvent(this.PlugInStopped, this, new ErrorEventArgs(Resources.ProductDisconnectedMessage, false));
        }

        /// <summary>
        /// Starts calibration
        /// </summary>
        public void CalibrateDevice(string connectionId)
        {
            // Runs off the calling thread; all outcomes are reported through events, which the
            // presenter marshals back to the UI.
            new ThreadingWrapper().QueueAsyncJob(args =>
            {

                try
                {
                    // Fields are read when the job runs, not when it is queued, so a reconnect in
                    // between makes it use the new instances.
                    if (this.fuseDevicesManager.ReferenceDeviceConnected(connectionId))
                    {
                        CalibrationResult results = alsCalibration.Calibrate(fuseDevicesManager.GetCommunicationConnectionFor(connectionId));

                        Utilities.RaiseEvent(
                            this.CalibrationFinished,
                            this,
                            new CalibrationFinishedEventArgs(results.ReferenceValue, results.CalibratedValue, results.CalibrationCoefficient));
                    }
                    else
                    {
                        Utilities.RaiseEvent(this.ErrorOccurred, this, new ErrorEventArgs(Resources.ReferencePhoneNotAvailable, false));
                    }
                }
                catch (NullReferenceException)
                {
                    Utilities.RaiseEvent(this.ErrorOccurred, this, new ErrorEventArgs(Resources.CalibrationFailedDeviceLost, false));
                }
                catch (InvalidOperationException ex)
                {
                    Utilities.RaiseEvent(this.ErrorOccurred, this, new ErrorEventArgs(ex.Message, false));
                }
            });
        }

        /// <summary>
        /// Refreshes the reference devices list
        /// </summary>
        public void RefreshReferenceDevices()
        {
            // Also called from HandleChiStateChanged on every ready state, so each reconnect
            // reloads the list.
            new ThreadingWrapper().QueueAsyncJob(args =>
            {
                try
                {
                    // Devices are looked up for the target phone's connection, captured when
                    // alsCalibration was created.
                    IEnumerable<ReferenceDevice> devices = this.fuseDevicesManager.ReadReferenceDevicesFor(this.alsCalibration.ConnectionId);
                    Utilities.RaiseEvent(this.ReferenceDevicesLoaded, this, new ReferenceDevicesChangedEventArgs(devices));
                }
                catch (InvalidOperationException ex)
                {
                    this.ReportOperationFailed(ex);
                }
            });
        }

        /// <summary>
        /// Runs the state handler after any activation call in progress. The lock is not held
        /// while the handler runs, as the view marshals its updates to the UI thread.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">Event args.</param>
        private void OnChiStateChanged(object sender, ChiTestStateChangedEventArgs args)
        {
            lock (this.stateSync)
            {
            }

            this.HandleChiStateChanged(sender, args);
        }

        /// <summary>
        /// Handles Chi state changing event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">Event args.</param>
        private void HandleChiStateChanged(object sender, ChiTestStateChangedEventArgs args)
        {
            // A null new state is treated the same as not ready.
            if (args.NewState != null && args.NewState.IsReady)
            {
                if (alsCalibration != null)
                {
                    // The old instance drops its phone reference before a new one is created for
                    // the current state.
                    alsCalibration.Release();
                }

                if (fuseDevicesManager == null)
                {
                    fuseDevicesManager = new FuseDevicesManager();
                }

                // Must be set before RefreshReferenceDevices, whose job reads ConnectionId from
                // it.
                this.alsCalibration = new AmbientLightSensorCalibration(chiTest);
                this.SendActionReport(Resources.PluginName, ActionStatus.Succeeded, Resources.PluginStarted);
                Utilities.RaiseEvent(this.PlugInStarted, this, EventArgs.Empty);
                this.RefreshReferenceDevices();
            }
            else
            {
                // The flag is true only for the synthetic call from Activate, i.e. the phone was
                // not ready when the plug-in started.
                Utilities.RaiseEvent(
                    this.PlugInStopped,
                    this,
                    new ErrorEventArgs(
                        Resources.ProductDisconnectedMessage,
                        (sender is QuattroAmbientLightSensorCalibrationModel)));
            }
        }

        /// <summary>
        /// Sends report to action reporting.
        /// </summary>
        /// <param name="action">Action name</param>
        /// <param name="status">Action status</param>
        /// <param name="message">Report message</param>
        private void SendActionReport(string action, ActionStatus status, string message)
        {
            this.actionReporting.Send(new ActionReport(Resources.FeatureNameForActionReporting, action, status, message));
        }

        /// <summary>
        /// Reports an error.
        /// </summary>
        /// <param name="ex">Exception.</param>
        private void ReportOperationFailed(Exception ex)
        {
            Utilities.RaiseEvent(this.ErrorOccurred, this, new ErrorEventArgs(Resources.PluginFailedMessage, ex));
        }
    }
}
