/*
 * Offers battery reading and charging-counter resetting to the plug-in as events and action
 * reports, and follows the product connection through Papi state changes. Activate subscribes to
 * those changes and replays the current state at once, so a ready product starts a battery read
 * straight away. Deactivate unsubscribes and signals disconnection. Read and reset requests are
 * queued as jobs, and each job builds a fresh Battery, raises a success or failure event and sends
 * a matching action report. A successful reset queues a follow-up read, so listeners receive
 * measurements taken after the reset.
 */
namespace Nokia.CareSuite.PlugIns.PapiDbiBatteryInfo
{
    using System;

    using Nokia.CareSuite.PlugIns.PapiDbiBatteryInfo.Properties;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.Reporting.ActionReporting;
    using Nokia.ProductApi.EnergyManagement;

    /// <summary>
    /// The model used to gather Battery information using Papi
    /// </summary>
    internal sealed class PapiDbiBatteryInfoModel : IPapiDbiBatteryInfoModel, IActivatable
    {
        private readonly IActionReporting actionReporting;
        private readonly IPapi papi;

        public PapiDbiBatteryInfoModel(IPapi papi, IActionReporting actionReporting)
        {
            this.papi = papi;
            this.actionReporting = actionReporting;
        }

        /// <inheritdoc />
        public event EventHandler<EventArgs> BatteryCounterReset;

        /// <inheritdoc />
        public event EventHandler<EventArgs> BatteryCounterResetFailed;

        /// <inheritdoc />
        public event EventHandler<EventArgs> BatteryStatusFailed;

        /// <inheritdoc />
        public event EventHandler<BatteryStatusReceivedEventArgs> BatteryStatusReceived;

        /// <inheritdoc />
        public event EventHandler<EventArgs> ConnectionRefreshed;

        /// <inheritdoc />
        public event EventHandler<EventArgs> DeviceDisconnected;

        /// <inheritdoc />
        public event EventHandler<EventArgs> DeviceNotReady;

        /// <inheritdoc />
        public void Activate()
        {
            // Subscribing before reading the state means a change that arrives just after the read
            // is still handled.
            this.papi.StateChanged += this.HandlePapiStateChanged;

            PapiState state = this.papi.GetState();
            // The current state is passed as both the old and the new state, because the handler
            // only looks at NewState.
            this.HandlePapiStateChanged(this.papi, new PapiStateChangedEventArgs(state, state));
        }

        /// <inheritdoc />
        public void Deactivate()
        {
            // DeviceDisconnected is raised on every deactivation, whether or not a product was
            // connected.
            this.papi.StateChanged -= this.HandlePapiStateChanged;
            this.OnDeviceDisconnected(EventArgs.Empty);
        }

        /// <inheritdoc />
        public void ReadBatteryInfo()
        {
            // Returns once the job is queued. The outcome reaches callers only through the
            // BatteryStatusReceived or BatteryStatusFailed event.
            new ThreadingWrapper().QueueAsyncJob(this.ReadBatteryInfoWorkItem);
        }

        /// <inheritdoc />
        public void ResetBatteryChargingCounter()
        {
            new ThreadingWrapper().QueueAsyncJob(this.ResetBatteryChargingCounterWorkItem);
        }

        /// <summary>
        /// Handles significant changes in the connection state.
        /// </summary>
        /// <param name="sender">Sender of the event (Papi).</param>
        /// <param name="e">Event (state change) arguments.</param>
        private void HandlePapiStateChanged(object sender, PapiStateChangedEventArgs e)
        {
            // A ready product refreshes the connection and starts a read. Any other state raises
            // DeviceNotReady and records the read action as failed, and this includes the initial
            // replay from Activate.
            if (e.NewState.IsReady)
            {
                this.OnConnectionRefreshed(EventArgs.Empty);
                this.ReadBatteryInfo();
                return;
            }

            this.OnDeviceNotReady(EventArgs.Empty);

            this.SendActionReport(
                Resources.ReadBatteryInfoAction,
                ActionStatus.Failed,
                Resources.ProductNotAvailable);
        }

        private void OnBatteryCounterReset(EventArgs e)
        {
            // Copying the delegate to a local, as every On method here does, keeps the null check
            // and the call on the same handler list even if a handler unsubscribes in between.
            EventHandler<EventArgs> handler = this.BatteryCounterReset;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnBatteryCounterResetFailed(EventArgs e)
        {
            EventHandler<EventArgs> handler = this.BatteryCounterResetFailed;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnBatteryStatusFailed(EventArgs e)
        {
            EventHandler<EventArgs> handler = this.BatteryStatusFailed;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnBatteryStatusReceived(BatteryStatusReceivedEventArgs e)
        {
            EventHandler<BatteryStatusReceivedEventArgs> handler = this.BatteryStatusReceived;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnConnectionRefreshed(EventArgs e)
        {
            EventHandler<EventArgs> handler = this.ConnectionRefreshed;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnDeviceDisconnected(EventArgs e)
        {
            EventHandler<EventArgs> handler = this.DeviceDisconnected;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnDeviceNotReady(EventArgs e)
        {
            EventHandler<EventArgs> handler = this.DeviceNotReady;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// A new Battery per job means the test server lookup is repeated for every request.
        /// </summary>
        private void ReadBatteryInfoWorkItem(object value)
        {
            var battery = new Battery(this.papi);
            var batteryMeasurements = battery.ReadInfo();
            if (batteryMeasurements != null)
            {
                // The event is raised before the success report is sent. Null measurements take
                // the failure branch, whether they come from a missing server, a COM error or a
                // non-Ok status.
                this.OnBatteryStatusReceived(new BatteryStatusReceivedEventArgs { BatteryMeasurements = batteryMeasurements });
                this.SendActionReport(
                    Resources.ReadBatteryInfoAction,
                    ActionStatus.Succeeded,
                    Resources.BatteryInfoRead);
            }
            else
            {
                this.OnBatteryStatusFailed(EventArgs.Empty);
                this.SendActionReport(
                    Resources.ReadBatteryInfoAction,
                    ActionStatus.Failed,
                    Resources.CouldNotReadBatteryInfo);
            }
        }

        /// <summary>
        /// A missing test server and a failed control call both end in the failure branch, because
        /// Battery turns both into false.
        /// </summary>
        private void ResetBatteryChargingCounterWorkItem(object value)
        {
            var battery = new Battery(this.papi);

            var success = battery.ResetChargingCounter();

            if (success)
            {
                this.OnBatteryCounterReset(EventArgs.Empty);

                this.SendActionReport(
                    Resources.ResetBatteryCounterAction,
                    ActionStatus.Succeeded,
                    Resources.BatteryCounterReset);

                // Reading again after the reset gives listeners the measurements that follow it.
                // This read is queued as its own job and reports on its own.
                this.ReadBatteryInfo();
            }
            else
            {
                this.OnBatteryCounterResetFailed(EventArgs.Empty);

                this.SendActionReport(
                    Resources.ResetBatteryCounterAction,
                    ActionStatus.Failed,
                    Resources.CouldNotResetBatteryCounters);                
            }
        }

        /// <summary>
        /// Every report carries the same feature name, and only the action, status and message
        /// change from call to call.
        /// </summary>
        private void SendActionReport(string action, ActionStatus status, string message)
        {
            this.actionReporting.Send(
                new ActionReport(
                    Resources.FeatureNameForActionReporting,
                    action,
                    status,
                    message));
        }
    }

    /// <summary>
    /// Carries the measurements from a successful read. The model only creates it with a non-null
    /// value.
    /// </summary>
    internal sealed class BatteryStatusReceivedEventArgs : EventArgs
    {
        public IBatteryMeasurements BatteryMeasurements { get; set; }
    }
}
