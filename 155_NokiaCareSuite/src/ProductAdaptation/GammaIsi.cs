/*
 * Adapts the base connection tracking to the ISI modality: when the base class reports a product
 * state change, or when a caller invokes UpdateState, it builds and initializes an ISI
 * connectivity object over the attached Fuse connection and connects it to media. State is
 * published as immutable GammaIsiState snapshots. Each change is announced twice, first as
 * GammaStateChangedEventArgs through the base event and then as GammaIsiStateChangedEventArgs
 * through this class's own event. A private lock guards the snapshot and the connectivity object,
 * and event handlers run after that lock is released.
 */
namespace Nokia.CareSuite.ProductAdaptation
{
    using System;
    using System.ComponentModel.Composition;
    using System.Runtime.InteropServices;
    using Nokia.CareSuite.Connectivity;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.Gamma.Connectivity.Isi;
    using Nokia.Fuse;

    /// <summary>
    /// State class for GammaIsi. This class is immutable. All state changes in GammaIsi is
    /// acted by using method <see cref="GammaIsi.UpdateState"/>.
    /// </summary>
    public sealed class GammaIsiState
    {
        private readonly string connectionId;
        private readonly bool isProductConnected;
        private readonly bool isReady;

        /// <summary>
        /// Initializes a new instance of the <see cref="GammaIsiState"/> class.
        /// </summary>
        /// <param name="connectionId">Connection identifier.</param>
        /// <param name="isProductConnected">Product is connected.</param>
        /// <param name="isReady">GammaIsi is ready.</param>
        public GammaIsiState(string connectionId, bool isProductConnected, bool isReady)
        {
            this.connectionId = connectionId;
            this.isProductConnected = isProductConnected;
            this.isReady = isReady;
        }

        /// <summary>
        /// Gets a value indicating whether GammaIsi is ready.
        /// </summary>
        public bool IsReady
        {
            get
            {
                return this.isReady;
            }
        }

        /// <summary>
        /// Gets connection identifier.
        /// </summary>
        public string ConnectionId
        {
            get
            {
                return this.connectionId;
            }
        }

        /// <summary>
        /// Gets a value indicating whether product is connected.
        /// </summary>
        public bool IsProductConnected
        {
            get
            {
                return this.isProductConnected;
            }
        }
    }

    /// <summary>
    /// Event args for changed gamma isi state.
    /// </summary>
    public class GammaIsiStateChangedEventArgs : EventArgs
    {
        private readonly GammaIsiState oldState;
        private readonly GammaIsiState newState;

        /// <summary>
        /// Initializes a new instance of the <see cref="GammaIsiStateChangedEventArgs"/> class.
        /// </summary>
        /// <param name="oldState">Old state.</param>
        /// <param name="newState">New state.</param>
        public GammaIsiStateChangedEventArgs(GammaIsiState oldState, GammaIsiState newState)
        {
            this.oldState = oldState;
            this.newState = newState;
        }

        /// <summary>
        /// Gets new gamma isi state.
        /// </summary>
        public GammaIsiState NewState
        {
            get
            {
                return this.newState;
            }
        }

        /// <summary>
        /// Gets old gamma isi state.
        /// </summary>
        public GammaIsiState OldState
        {
            get
            {
                return this.oldState;
            }
        }
    }

    /// <summary>
    /// MEF builds this part through the importing constructor; the base class then runs Initialize
    /// from OnImportsSatisfied, which subscribes to data package and connection events and does a
    /// first refresh.
    /// </summary>
    [Export(typeof(IGammaIsi))]
    public class GammaIsi : Gamma, IGammaIsi
    {
        /// <summary>
        /// Last snapshot built by OnProductStateChanged; null until the first product state change,
        /// which GetState passes through and the IGamma view turns into a default state.
        /// </summary>
        private GammaIsiState state;
        /// <summary>
        /// Replaced by a new instance each time a connected product with a connection id is found;
        /// stays null until then.
        /// </summary>
        private GammaIsiConnectivity gammaIsiConnectivity;
        /// <summary>
        /// Separate from the base class's private lock; it serializes only the readiness checks in
        /// this class.
        /// </summary>
        private readonly object syncRoot = new object();

        [ImportingConstructor]
        public GammaIsi(ISelectedConnection selectedConnection, IDataPackage dataPackage)
            : base(selectedConnection, dataPackage)
        {
        }

        /// <summary>
        /// Hides the base event; only OnProductStateChanged raises it, with ISI-typed snapshots.
        /// </summary>
        public new event EventHandler<GammaIsiStateChangedEventArgs> StateChanged;

        /// <summary>
        /// Subscriptions made through IGamma go to the base event, which receives the converted
        /// GammaStateChangedEventArgs.
        /// </summary>
        event EventHandler<GammaStateChangedEventArgs> IGamma.StateChanged
        {
            add { base.StateChanged += value; }
            remove { base.StateChanged -= value; }
        }

        protected override string ConnectionEndPointSuffix
        {
            get
            {
                // Every port id ends with the empty string, so the suffix check in the base
                // refresh lets any matching USB endpoint through.
                return string.Empty;
            }
        }

        GammaState IGamma.GetState()
        {
            // Read once into a local so a concurrent replacement of the field cannot change the
            // value between the null check and the copy.
            var currentState = this.state;
            if (currentState == null)
            {
                // Before any product state change, callers get a disconnected, not ready state
                // instead of null.
                return new GammaState(null, false, false);
            }

            return new GammaState(currentState.ConnectionId, currentState.IsProductConnected, currentState.IsReady);
        }

        /// <inheritdoc />
        public IGammaIsiConnectivity GetIsiConnectivity()
        {
            return this.gammaIsiConnectivity;
        }

        /// <summary>
        /// Updates the state.
        /// </summary>
        public void UpdateState()
        {
            // Refreshes with notification turned off, so OnProductStateChanged is not called from
            // this path and no StateChanged event is raised.
            this.UpdateStateInternal();
            var isProductConnected = this.IsProductConnected;
            var connectionId = this.ConnectionId;

            lock (this.syncRoot)
            {
                var isReady = false;
                // Readiness needs both a connected, identified product and a non-empty connection
                // id; otherwise isReady stays false and no connectivity object is built.
                if (isProductConnected && !string.IsNullOrEmpty(connectionId))
                {
                    var connection = this.FuseConnection;
                    // The cast requires the Fuse connection made by the connection creator to be a
                    // Connection.
                    this.gammaIsiConnectivity = new GammaIsiConnectivity((Connection)connection);
                    this.gammaIsiConnectivity.Initialize();
                    try
                    {
                        connection.ConnectToMedia();
                    }
                    catch (COMException e)
                    {
                        Tracer<GammaIsi>.WriteWarning(e, "Connect to media fails. Connection Id: {0}", connectionId);
                        // The COM failure is logged with the connection id and rethrown; IsReady
                        // and State keep their previous values, while the connectivity object has
                        // already been replaced.
                        throw;
                    }

                    isReady = true;
                }

                this.IsReady = isReady;
                // Writes the base State property, which the base GetState returns.
                this.State = new GammaState(connectionId, isProductConnected, isReady);
            }
        }

        /// <summary>
        /// Gets current gamma state.
        /// </summary>
        /// <returns>Gamma isi state.</returns>
        public GammaIsiState GetState()
        {
            return this.state;
        }

        /// <summary>
        /// Method to allow sub classes to react to product state changes.
        /// </summary>
        protected override void OnProductStateChanged()
        {
            GammaIsiStateChangedEventArgs eventArgs;
            // Read before taking the lock; the base refresh has already updated these values by
            // the time it calls this method.
            var isProductConnected = this.IsProductConnected;
            var connectionId = this.ConnectionId;
            lock (this.syncRoot)
            {
                // Kept so the event can report the previous snapshot; it is null on the first
                // change.
                var oldState = this.state;
                var isReady = false;
                if (isProductConnected && !string.IsNullOrEmpty(connectionId))
                {
                    var connection = this.FuseConnection;
                    this.gammaIsiConnectivity = new GammaIsiConnectivity((Connection)connection);
                    this.gammaIsiConnectivity.Initialize();
                    try
                    {
                        connection.ConnectToMedia();
                    }
                    catch (COMException e)
                    {
                        Tracer<GammaIsi>.WriteWarning(e, "Connect to media fails. Connection Id: {0}", connectionId);
                        throw;
                    }

                    isReady = true;
                }

                this.IsReady = isReady;
                this.state = new GammaIsiState(connectionId, isProductConnected, isReady);
                eventArgs = new GammaIsiStateChangedEventArgs(oldState, this.state);
            }

            // Raised after the lock is released so handlers do not run under it; base-event
            // subscribers are notified before ISI-event subscribers.
            this.OnStateChanged(this.CreateGammaStateChangedEventArgs(eventArgs));
            this.OnStateChanged(eventArgs);
        }

        private GammaStateChangedEventArgs CreateGammaStateChangedEventArgs(GammaIsiStateChangedEventArgs args)
        {
            // A null old state, as on the first change, becomes (null, false, false), so base
            // handlers never receive null states.
            GammaState oldState = args.OldState != null ? new GammaState(args.OldState.ConnectionId, args.OldState.IsProductConnected, args.OldState.IsReady) : new GammaState(null, false, false);
            GammaState newState = args.NewState != null ? new GammaState(args.NewState.ConnectionId, args.NewState.IsProductConnected, args.NewState.IsReady) : new GammaState(null, false, false);
            return new GammaStateChangedEventArgs(oldState, newState);
        }

        private void OnStateChanged(GammaIsiStateChangedEventArgs args)
        {
            // Copying the delegate to a local keeps an unsubscribe on another thread from nulling
            // it between the check and the call.
            EventHandler<GammaIsiStateChangedEventArgs> handler = this.StateChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
