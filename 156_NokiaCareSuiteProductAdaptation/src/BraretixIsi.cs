namespace Nokia.CareSuite.ProductAdaptation
{
    using System;
    using System.ComponentModel.Composition;
    using System.Linq;
    using Nokia.CareSuite.Connectivity;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.Braretix.Connectivity;
    using Nokia.Braretix.Connectivity.MerakAdaptation;
    using Nokia.Merak;
    using Nokia.Merak.DeviceInformation;
    using Nokia.Merak.Primitives;

    /// <summary>
    /// BraretixIsi class
    /// </summary>
    [Export(typeof(IBraretixIsi))]
    public class BraretixIsi : Braretix, IBraretixIsi
    {
        private readonly Func<string, IBraretixConnection> connectionCreator;
        private readonly Action<IBraretixConnection> connectionDisposer;

        /// <summary>
        /// Occurs when state changes
        /// </summary>
        public event EventHandler<BraretixIsiStateChangedEventArgs> StateChanged;

        /// <summary>
        /// Subscriptions made through IBraretix go to the base event, which carries BraretixState. The
        /// public StateChanged carries BraretixIsiState.
        /// </summary>
        event EventHandler<BraretixStateChangedEventArgs> IBraretix.StateChanged
        {
            add { base.StateChanged += value; }
            remove { base.StateChanged -= value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BraretixIsi"/> class.
        /// </summary>
        /// <param name="selectedConnection">Selected instance of the connection.</param>
        /// <param name="connectionCreator">Function to create an instance of the connection to product.</param>
        /// <param name="connectionDisposer">Function to dispose an instance of the connection to product.</param>
        public BraretixIsi(ISelectedConnection selectedConnection, Func<string, IBraretixConnection> connectionCreator, Action<IBraretixConnection> connectionDisposer) : base(selectedConnection)
        {
            this.connectionCreator = connectionCreator;
            this.connectionDisposer = connectionDisposer;
        }

        #region IBraretix Members

        BraretixState IBraretix.GetState()
        {
            return this.State;
        }

        #endregion

        #region IBraretixIsi Members

        /// <summary>
        /// Gets the connectivity provider.
        /// </summary>
        /// <returns></returns>
        public ConnectivityProvider GetIsiConnectivity()
        {
            // A new connection is created for DevicePath on every call. The caller owns the
            // returned provider and must dispose it to hand the connection to the disposer.
            return new ConnectivityProvider(this.connectionCreator(this.DevicePath), this.connectionDisposer);
        }

        /// <summary>
        /// Updates the state.
        /// </summary>
        public void UpdateState()
        {
            this.UpdateStateInternal();
        }

        /// <summary>
        /// Gets the state.
        /// </summary>
        /// <returns>State of the product connection.</returns>
        public BraretixIsiState GetState()
        {
            return CreateBraretixIsiState(this.State);
        }

        /// <summary>
        /// Called when product state changed.
        /// </summary>
        protected override void OnProductStateChanged()
        {
            // Both events are raised from the same OldState and State pair, first the base event
            // and then the ISI event. Listeners on both therefore see the same transition.
            BraretixStateChangedEventArgs oldStateEventArgs = new BraretixStateChangedEventArgs(this.OldState, this.State);
            BraretixIsiStateChangedEventArgs isiStateEventArgs = new BraretixIsiStateChangedEventArgs(CreateBraretixIsiState(this.OldState), CreateBraretixIsiState(this.State));
            this.OnStateChanged(oldStateEventArgs);
            this.OnStateChanged(isiStateEventArgs);
        }

        #endregion

        private static BraretixIsiState CreateBraretixIsiState(BraretixState state)
        {
            // State is null before the first refresh and after Dispose. The ISI view then reports
            // no connection id and false for both flags.
            if (state == null)
            {
                return new BraretixIsiState(null, false, false);
            }
            else
            {
                return new BraretixIsiState(state.ConnectionId, state.IsProductConnected, state.IsReady);
            }
        }

        private void OnStateChanged(BraretixIsiStateChangedEventArgs args)
        {
            EventHandler<BraretixIsiStateChangedEventArgs> stateChanged = this.StateChanged;

            if (stateChanged != null)
            {
                stateChanged(this, args);
            }
        }

        /// <summary>
        /// Function selecting the component location.
        /// </summary>
        protected override Func<string, string> ConnectionEndPointSelector
        {
            get
            {
                return (string path) =>
                {
                    // Check that path starts with VID & PID
                    if (!path.StartsWith(@"\\?\USB#VID_0421&PID_0710#", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Returning null leaves DevicePath null, so IsReady stays false for any
                        // device other than this USB vendor and product pair.
                        return null;
                    }

                    // Read parent device information
                    DeviceInfo pdi = this.DeviceInfoSet.GetDevice(path);

                    // Read all device children
                    int timeout = 60000;
                    
                    // The loop polls every 200 ms from a 60000 ms budget, so it makes about 300
                    // tries, roughly a minute, before giving up. It also stops early once the
                    // parent device reports it is no longer present.
                    while (true)
                    {
                        try
                        {
                            // Child instance ids can be missing or incomplete while the phone is
                            // still enumerating. First throws when nothing matches, and that
                            // exception is the retry signal.
                            string[] childIds = pdi.ReadChildInstanceIds();

                            // Get first with MI_00
                            string endpointInstanceId = childIds.First(c => c.StartsWith(@"USB\VID_0421&PID_0710&MI_00", StringComparison.InvariantCultureIgnoreCase));

                            // Get DeviceInfo that has the USB Endpoint instance id
                            DeviceInfo dev = this.DeviceInfoSet.EnumeratePresentDevices()
                                .First(dev1 => 
                                    dev1.DeviceType == DeviceType.DeviceInterface &&
                                    dev1.ReadInstanceId().Equals(endpointInstanceId, StringComparison.InvariantCultureIgnoreCase));

                            // Return the device path
                            return dev.Path;
                        }
                        catch (Exception e)
                        {
                            // Every failure in the try block lands here, whether no child yet, no
                            // endpoint yet or a read error, and each one costs 200 ms of the
                            // budget.
                            System.Threading.Thread.Sleep(200);

                            timeout -= 200;
                            if (timeout < 0 || !pdi.ReadIsPresent())
                            {
                                Tracer<BraretixIsi>.WriteWarning(e, "Waiting for USB enpoint timed out...");
                                return null;
                            }
                        }
                    }
                };
            }
        }

        /// <summary>
        /// If Initialize throws, the connection is released before the exception is rethrown, so no
        /// half-initialized connection escapes.
        /// </summary>
        private static IBraretixConnection CreateIsiConnectionInternal(string path)
        {
            BraretixMerakConnection connection = BraretixMerakConnection.CreateInstance(path);

            try
            {
                connection.Initialize();
                return connection;
            }
            catch (Exception e)
            {
                Tracer<BraretixIsi>.WriteError(e, "Initializing Braretix API failed...");
                connection.Release();

                throw;
            }
        }
    }
}
