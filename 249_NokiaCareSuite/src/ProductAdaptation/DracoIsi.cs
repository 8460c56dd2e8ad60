/*
 * Tracks a USB device in ISI mode and keeps a Draco connection open to it. The selector it gives
 * the base class accepts two product id suffixes and only the port ending in "&0". When the base
 * signals a product change, OnProductStateChanged snapshots the connected flag and the id. Under
 * syncRoot it then creates and initializes a new Draco connection, connects it to media, stores a
 * new immutable DracoState and prepares event args from the old and new states. The event is
 * raised after the lock is released. UpdateState repeats the connection steps on demand without
 * raising an event.
 */
namespace Nokia.CareSuite.ProductAdaptation
{
    using System;
    using System.ComponentModel.Composition;
    using Nokia.CareSuite.Connectivity;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.Draco;
    using Nokia.Draco.Connectivity.Connection;
    using Fuse;
    using Nokia.Draco.Connectivity;
    using System.Runtime.InteropServices;
    using IDracoConnection = Nokia.Draco.Connectivity.IDracoConnection;

    /// <summary>
    /// Represents a composite component with the ability to communicate
    /// with devices over USB, ISI mode.
    /// </summary>
    [Export(typeof(IDracoIsi))]
    public partial class DracoIsi : DracoCompositeBase, IDracoIsi
    {
        private DracoState state;
        /// <summary>
        /// Rebuilt on each handled change while a product is connected, so GetConnection may return
        /// a different object later.
        /// </summary>
        private IDracoFuseConnection dracoFuseConnection;
        /// <summary>
        /// Guards the state and connection rebuild shared by UpdateState and OnProductStateChanged.
        /// </summary>
        private readonly object syncRoot = new object();

        /// <summary>
        /// Initializes a new instance of <see cref="DracoIsi"/> class.
        /// </summary>
        /// <param name="selectedConnection">Reference to reactive connection channel.</param>
        [ImportingConstructor]
        public DracoIsi(ISelectedConnection selectedConnection)
            : base(selectedConnection)
        {
        }

        /// <summary>
        /// Gets a selector for internal communication.
        /// </summary>
        protected override Func<FuseConnectionInternal, bool> Selector
        {
            get
            {
                // True when ProductId ends with either suffix, ignoring case, and PortId also ends
                // with "&0". For example, a matching product id on a port ending "&1" is rejected.
                return
                    ci =>
                    (ci.ProductId.EndsWith("0421 067B", StringComparison.InvariantCultureIgnoreCase) &&
                    ci.PortId.EndsWith(@"&0", StringComparison.InvariantCultureIgnoreCase)) ||
                    (ci.ProductId.EndsWith("0421 067C", StringComparison.InvariantCultureIgnoreCase) &&
                    ci.PortId.EndsWith(@"&0", StringComparison.InvariantCultureIgnoreCase));
            }
        }

        /// <summary>
        /// Returns an instance of DracoConnection.
        /// </summary>
        /// <returns>DracoFuseConnection object.</returns>
        public IDracoConnection GetConnection()
        {
            // Returns null if no connection has been assigned or the stored object lacks this
            // interface.
            return dracoFuseConnection as IDracoConnection;
        }

        /// <summary>
        /// Returns <see cref="DracoState"/> object that represents the current state of the object. 
        /// </summary>
        /// <returns>DracoState object.</returns>
        DracoState IDraco.GetState()
        {
            // Builds a fresh copy, so callers of the interface method never get the stored
            // instance.
            return new DracoState(state.ConnectionId, state.IsProductConnected, state.IsReady);
        }

        public void UpdateState()
        {
            // Called before reading the connected flag and id so they reflect anything it updates.
            UpdateStateInternal();
            var isProductConnected = IsProductConnected;
            var connectionId = ConnectionId;
            lock (syncRoot)
            {
                bool ready = false;
                // Connection setup happens only for a connected product with a non-empty id; every
                // other case stores ready as false.
                if (isProductConnected && !string.IsNullOrEmpty(connectionId))
                {
                    var conn = FuseConnection;
                    dracoFuseConnection = DracoFuseConnection.CreateInstance((Nokia.Fuse.Connection)conn);
                    ((IInitializable)dracoFuseConnection).Initialize();
                    try
                    {
                        // On a COMException the warning is logged and the exception is rethrown,
                        // skipping the IsReady and state assignments below.
                        conn.ConnectToMedia();
                    }
                    catch (COMException ex)
                    {
                        Tracer<DracoIsi>.WriteWarning(ex, "Connect to media fails. Connection Id: {0}", connectionId);
                        throw;
                    }
                    ready = true;
                }
                IsReady = ready;
                this.State = new DracoState(connectionId, isProductConnected, ready);
            }
        }

        /// <summary>
        /// Gets the object's state.
        /// </summary>
        /// <returns><see cref="DracoState"/> object that represents the object's state.</returns>
        public DracoState GetState()
        {
            return this.state;
        }

        /// <summary>
        /// Raised when product in ISI mode is connected or disconnected.
        /// </summary>
        protected override void OnProductStateChanged()
        {
            // Declared outside the lock so OnStateChanged can be called after syncRoot is
            // released.
            DracoStateChangedEventArgs args;
            // Read before taking the lock; the values used inside are these snapshots.
            var isProductConnected = IsProductConnected;
            var connectionId = ConnectionId;
            lock (syncRoot)
            {
                // Saved before replacement for the old-state side of the event args.
                var oldState = this.state;
                bool ready = false;
                if (isProductConnected && !string.IsNullOrEmpty(connectionId))
                {
                    var conn = FuseConnection;
                    dracoFuseConnection = DracoFuseConnection.CreateInstance((Nokia.Fuse.Connection)conn);
                    ((IInitializable)dracoFuseConnection).Initialize();
                    try
                    {
                        conn.ConnectToMedia();
                    }
                    catch (COMException ex)
                    {
                        Tracer<DracoIsi>.WriteWarning(ex, "Connect to media fails. Connection Id: {0}", connectionId);
                        throw;
                    }
                    ready = true;
                }
                // Set together with the new state inside the lock so both reflect the same
                // outcome.
                IsReady = ready;
                state = new DracoState(connectionId, isProductConnected, ready);
                args = new DracoStateChangedEventArgs(oldState, state);
            }
            // Skipped if connecting to media threw, because the exception propagates out first.
            OnStateChanged(args);
        }
    }
}
