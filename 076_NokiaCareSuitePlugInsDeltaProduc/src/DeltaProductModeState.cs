using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Threading;

using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.PlugIns.ProductModePrimitives;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Delta.Mode;

namespace Nokia.CareSuite.PlugIns.DeltaProductMode
{
    /// <summary>
    /// State of the Delta Product Mode plugin.
    /// </summary>
    internal class DeltaProductModeState : ProductModeStateBase
    {
        /// <summary>
        /// Only these two modes are offered, as Mode.DeviceState names so SetCurrentMode can parse
        /// them back.
        /// </summary>
        private static readonly List<string> AvailableModes = new List<string>
            {Mode.DeviceState.Normal.ToString(), Mode.DeviceState.ServiceShort.ToString()};

        private readonly IDeltaIsi deltaIsi;
        private readonly IDeltaComponentsFactory deltaComponentsFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeltaProductModeState"/> class.
        /// </summary>
        /// <param name="deltaIsi">The Delta ISI.</param>
        public DeltaProductModeState(IDeltaIsi deltaIsi) : this(deltaIsi, new DeltaComponentsFactory())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeltaProductModeState"/> class.
        /// </summary>
        /// <param name="deltaIsi">The Delta ISI.</param>
        /// <param name="deltaComponentsFactory">the factory to create the Delta components.</param>
        internal DeltaProductModeState(IDeltaIsi deltaIsi, IDeltaComponentsFactory deltaComponentsFactory)
        {
            if (deltaIsi == null)
            {
                throw new ArgumentNullException("deltaIsi");
            }

            this.deltaIsi = deltaIsi;
            // Not null-checked; a null factory fails only at the first mode query or switch.
            this.deltaComponentsFactory = deltaComponentsFactory;
            // The subscription is never removed, so the ISI keeps this state object reachable for
            // its own lifetime.
            this.deltaIsi.StateChanged += HandleDeltaIsiStateChanged;
        }

        /// <summary>
        /// Returns available product modes as list.
        /// </summary>
        /// <returns>List of available product modes.</returns>
        public  override ReadOnlyCollection<string> QueryAvailableProductModes()
        {
            return AvailableModes.AsReadOnly();
        }

        /// <summary>
        /// Returns the current product mode.
        /// </summary>
        /// <returns>Current product mode.</returns>
        public override string QueryCurrentMode()
        {
            // Each query opens its own connectivity provider and disposes it on return, including
            // on exceptions.
            using (ConnectivityProvider connectivityProvider = this.deltaIsi.GetIsiConnectivity())
            {
                Mode modeFtMode = this.deltaComponentsFactory.CreateInstanceDeltaMode(connectivityProvider.Connection);
                modeFtMode.Initialize();
                State state = modeFtMode.DeviceStateQuery();
                // Reports the target state, not the current one, so a pending switch already shows
                // its destination.
                return state.TargetState.ToString();
            }
        }

        /// <summary>
        /// Triggers mode switch to the given mode.
        /// </summary>
        /// <param name="mode">Product mode to be enabled.</param>
        public override void SetCurrentMode(string mode)
        {
            try
            {
                // Events are held back during the switch so the restart's ready/not-ready flicker
                // is not passed on through StateChanged; the finally block always resumes them.
                deltaIsi.SuppressEvents();

                using (ConnectivityProvider connectivityProvider = this.deltaIsi.GetIsiConnectivity())
                {
                    Mode modeFtMode = this.deltaComponentsFactory.CreateInstanceDeltaMode(connectivityProvider.Connection);
                    // The mode string must match a Mode.DeviceState member name, as the strings in
                    // AvailableModes do; anything else makes Enum.Parse throw before any request
                    // is sent.
                    Mode.DeviceState deltaProductMode = (Mode.DeviceState)Enum.Parse(typeof(Mode.DeviceState), mode);
                    modeFtMode.Initialize();
                    modeFtMode.SetDeviceState(deltaProductMode);
                }

                // Fixed delay after requesting the switch, presumably so the handset has begun its
                // restart before readiness is polled; without it the loop below could see the
                // still-ready old state and exit at once.
                Thread.Sleep(4000);

                {   // wait for product to shutdown (30s timeout, will throw if nothing happens)
                    int rebootTimeout = 30000;
                    // Polls once a second for up to 30 s (30 polls); a throw here still reaches
                    // the outer finally, so events are always resumed.
                    do 
                    {
                        Thread.Sleep(1000);
                        deltaIsi.UpdateState();
                        rebootTimeout -= 1000;
                        if (rebootTimeout < 0)
                        {
                            throw new TimeoutException("Product did not reboot in time.");
                        }
                    } while (!deltaIsi.GetState().IsReady);
                    Tracer<DeltaProductModeState>.WriteInformation("Product ready.");
                    rebootTimeout = 30000; //30 sec
                    // A ready state alone is not enough: this loop waits until a Mode query
                    // actually answers. Exceptions mean "not yet" and are swallowed; after 30
                    // failed tries it ends without throwing.
                    while (rebootTimeout > 0)
                    {
                        try
                        {
                            using (ConnectivityProvider connectivityProvider = this.deltaIsi.GetIsiConnectivity())
                            {
                                Mode modeFtMode = this.deltaComponentsFactory.CreateInstanceDeltaMode(connectivityProvider.Connection);
                                modeFtMode.Initialize();
                                State state = modeFtMode.DeviceStateQuery();
                                Tracer<DeltaProductModeState>.WriteInformation("Product responsive. Current state: {0}. Target state: {1}.",
                                    state.CurrentState, state.TargetState);
                                break;
                            }
                        }
                        catch (Exception) { /* ignore, just continue */ }
                        finally
                        {
                            // Runs even on the successful break, so a response costs one extra
                            // second before leaving.
                            Thread.Sleep(1000);
                            rebootTimeout -= 1000;
                        }
                    }
                } // wait for product to shutdown
            }
            finally
            {
                // Settling pause before events resume; Refresh then reports the post-switch state
                // once.
                Thread.Sleep(2000);
                deltaIsi.ResumeEvents();
                deltaIsi.Refresh();
            }
        }

        /// <summary>
        /// Overridden member to get the product availability.
        /// </summary>
        /// <returns>true - if product mode is available OR false.</returns>
        public override Boolean QueryProductModeAvailable()
        {
            return this.deltaIsi.IsReady;
        }

        /// <summary>
        /// Event Handler for the <see cref="IDeltaIsi.StateChanged"/> event of the delta ISI.
        /// Raises the <see cref="IProductMode.ProductModeStateChanged"/> event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void HandleDeltaIsiStateChanged(object sender, DeltaIsiStateChangedEventArgs e)
        {
            // Forwards only readiness, not the mode itself.
            this.OnProductModeStateChanged(new ProductModeStateEventArgs(e.OldState.IsReady, e.NewState.IsReady));
        }
    }
}
