/*
 * Tracks a USB device in Flash mode and keeps a Draco connection open to it. The base class is
 * given a selector that picks matching Fuse connections. When the base reports a product change,
 * OnProductStateChanged reads the connected flag and the connection id, then builds and
 * initializes a fresh Draco connection over the current Fuse connection and connects it to media.
 * It then records a read-only DracoState and raises a state-changed event that carries the old and
 * new states. UpdateState runs the same steps on demand after calling UpdateStateInternal, and
 * both methods write the shared fields under syncRoot.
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
    /// with devices over USB, Flash mode.
    /// </summary>
    [Export(typeof(IDracoFlash))]
    public partial class DracoFlash : DracoCompositeBase, IDracoFlash
    {
        private DracoState state;
        /// <summary>
        /// Replaced on every connected update, so an object returned earlier by GetConnection may
        /// no longer be the current one after the next state change.
        /// </summary>
        private IDracoFuseConnection dracoFuseConnection;
        /// <summary>
        /// Keeps UpdateState and OnProductStateChanged from rebuilding the connection and state at
        /// the same time.
        /// </summary>
        private readonly object syncRoot = new object();

        /// <summary>
        /// Initializes a new instance of <see cref="DracoFlash"/> class.
        /// </summary>
        /// <param name="selectedConnection">Reference to reactive connection channel.</param>
        [ImportingConstructor]
        public DracoFlash(ISelectedConnection selectedConnection)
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
                // Matches only connections whose ProductId ends with this suffix, ignoring case;
                // PortId is not checked in Flash mode.
                return
                    ci =>
                    ci.ProductId.EndsWith("0421 067A", StringComparison.InvariantCultureIgnoreCase);
            }
        }

        /// <summary>
        /// Returns an instance of DracoConnection.
        /// </summary>
        /// <returns>DracoFuseConnection object.</returns>
        public IDracoConnection GetConnection()
        {
            // The as cast yields null when the field is unset or holds an object that does not
            // implement this interface.
            return dracoFuseConnection as IDracoConnection;
        }

        /// <summary>
        /// Returns <see cref="DracoState"/> object that represents the current state of the object. 
        /// </summary>
        /// <returns>DracoState object.</returns>
        DracoState IDraco.GetState()
        {
            // Hands out a new DracoState built from the stored values instead of the stored
            // instance.
            return new DracoState(state.ConnectionId, state.IsProductConnected, state.IsReady);
        }

        public void UpdateState()
        {
            // Runs before IsProductConnected and ConnectionId are read below, so those reads see
            // whatever it refreshes.
            UpdateStateInternal();
            var isProductConnected = IsProductConnected;
            var connectionId = ConnectionId;
            lock (syncRoot)
            {
                bool ready = false;
                // A connected product and a non-empty id are both required; otherwise readiness
                // stays false and no connection is created.
                if (isProductConnected && !string.IsNullOrEmpty(connectionId))
                {
                    var conn = FuseConnection;
                    dracoFuseConnection = DracoFuseConnection.CreateInstance((Nokia.Fuse.Connection)conn);
                    ((IInitializable)dracoFuseConnection).Initialize();
                    try
                    {
                        // If this throws a COMException, the warning is logged and the exception
                        // is rethrown, so IsReady and the state are left unchanged even though
                        // dracoFuseConnection has already been replaced.
                        conn.ConnectToMedia();
                    }
                    catch (COMException ex)
                    {
                        Tracer<DracoFlash>.WriteWarning(ex, "Connect to media fails. Connection Id: {0}", connectionId);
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
        /// Raised when fuse connection is changed.
        /// </summary>
        protected override void OnProductStateChanged()
        {
            // Filled inside the lock but used after it, so event handlers run without holding
            // syncRoot.
            DracoStateChangedEventArgs args;
            var isProductConnected = IsProductConnected;
            var connectionId = ConnectionId;
            lock (syncRoot)
            {
                // Kept before the field is overwritten so the event can report both the previous
                // and the new state.
                var oldState = state;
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
                        Tracer<DracoFlash>.WriteWarning(ex, "Connect to media fails. Connection Id: {0}", connectionId);
                        throw;
                    }
                    ready = true;
                }
                IsReady = ready;
                state = new DracoState(connectionId, isProductConnected, ready);
                args = new DracoStateChangedEventArgs(oldState, state);
            }
            // Reached only when no exception escaped the connect step, so a failed media
            // connection raises no event.
            OnStateChanged(args);
        }
    }
}
