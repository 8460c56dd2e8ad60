/*
 * Turns IDracoConnection state changes into immutable DracoState snapshots. Initialize seeds a
 * state, subscribes and processes the current state once. Each change releases the previous
 * IDracoFuseConnection wrapper. For a connected product with an id, it wraps the connection from
 * GetConnection, initializes the wrapper and connects to media, then replaces the state and raises
 * StateChanged with the old and new states. ConnectionId, IsProductConnected and IsReady read the
 * current snapshot, so they throw before Initialize and after Dispose.
 */
using System;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.Diagnostics;
using Nokia.Draco;
using Nokia.Draco.Connectivity.Connection;
using Nokia.Fuse;

namespace Nokia.CareSuite.ProductAdaptation
{
    [Export(typeof(IDraco))]
    public sealed class Draco : IDraco, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Lets the internal constructor supply the wrapper factory; the public constructor uses
        /// DracoFuseConnection.CreateInstance.
        /// </summary>
        internal delegate IDracoFuseConnection CreateDracoFuseConnection(Connection connnection);

        private readonly IDracoConnection connection;
        private readonly CreateDracoFuseConnection createFuseConnection;
        private readonly object syncRoot = new object();
        private IDracoFuseConnection dracoFuseConnection;
        private bool disposed;
        /// <summary>
        /// Replaced as a whole on every change; null before Initialize and after Dispose.
        /// </summary>
        private DracoState state;

        [ImportingConstructor]
        [CLSCompliant(false)]
        public Draco(IDracoConnection connection)
            : this(connection, DracoFuseConnection.CreateInstance)
        {
        }

        internal Draco(IDracoConnection connection,
            CreateDracoFuseConnection createFuseConnection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            this.connection = connection;
            this.createFuseConnection = createFuseConnection;
        }

        public event EventHandler<DracoStateChangedEventArgs> StateChanged;

        public string ConnectionId
        {
            get { return GetState().ConnectionId; }
        }

        public bool IsProductConnected
        {
            get { return GetState().IsProductConnected; }
        }

        public bool IsReady
        {
            get { return GetState().IsReady; }
        }

        [CLSCompliant(false)]
        public Nokia.Draco.Connectivity.IDracoConnection GetConnection()
        {
            // Null when no wrapper exists or when the wrapper does not implement this interface.
            return dracoFuseConnection as Nokia.Draco.Connectivity.IDracoConnection;
        }

        public DracoState GetState()
        {
            if (state == null)
            {
                throw new InvalidOperationException(
                    Properties.Resources.InvalidOperationException_ErrorMessage_InstanceNotInitialized);
            }

            return state;
        }

        public void Initialize()
        {
            // Seeded with IsReady false before subscribing, because FuseConnectionChanged reads
            // GetState, which throws while state is null.
            state = new DracoState(connection.ConnectionId, connection.ProductConnected, false);
            connection.ConnectionStateChanged += FuseConnectionChanged;
            // Processes the current connection once with a null sender, so StateChanged is raised
            // even without a change.
            FuseConnectionChanged(null, new DracoConnectionStateChangedEventArgs(connection.ConnectionId, connection.ProductConnected));
        }

        [Obsolete("Use SuppressEvents() instead of SuppressEvents(true). Use ResumeEvents() and then Refresh() instead of SuppressEvents(false).")]
        public void SuppressEvents(bool suppress)
        {
            connection.SuppressEvents(suppress);
        }

        public void SuppressEvents()
        {
            connection.SuppressEvents();
        }

        public void ResumeEvents()
        {
            connection.ResumeEvents();
        }

        public void Refresh()
        {
            connection.Refresh();
        }

        /// <summary>
        /// Unsubscribes first so no change arrives during teardown, releases the wrapper and clears
        /// state, after which the properties throw.
        /// </summary>
        public void Dispose()
        {
            if (disposed)
            {
                return;
            }
            connection.ConnectionStateChanged -= FuseConnectionChanged;

            if (dracoFuseConnection != null)
            {
                dracoFuseConnection.Release();
                dracoFuseConnection = null;
            }

            state = null;
            disposed = true;
        }

        void IPartImportsSatisfiedNotification.OnImportsSatisfied()
        {
            Initialize();
        }

        private void FuseConnectionChanged(object sender, DracoConnectionStateChangedEventArgs e)
        {
            Tracer<Draco>.WriteVerbose(
                "Selected connection changed. ConnectionId: {0}, ProductConnected: {1}", 
                e.ConnectionId, e.ProductConnected);
            DracoStateChangedEventArgs changedEventArgs;
            lock (syncRoot)
            {
                var oldState = GetState();
                var productConnected = false;
                // The previous wrapper is always released, even when the event names the same
                // connection.
                if(dracoFuseConnection != null)
                {
                    dracoFuseConnection.Release();
                    dracoFuseConnection = null;
                }

                // Both a connected product and a non-empty id are required; otherwise no wrapper
                // is built and readiness stays false.
                if (e.ProductConnected && !string.IsNullOrEmpty(e.ConnectionId))
                {
                    var fuseConnection = connection.GetConnection();
                    dracoFuseConnection = createFuseConnection(fuseConnection);
                    // The service is set and the wrapper is initialized before ConnectToMedia is
                    // called on the connection.
                    dracoFuseConnection.SetFuseService((FuseService)connection.FuseService);
                    dracoFuseConnection.Initialize();
                    try
                    {
                        fuseConnection.ConnectToMedia();
                    }
                    catch(COMException exception)
                    {
                        // The failure is traced and rethrown, so state keeps its old value,
                        // StateChanged is not raised and the new wrapper stays in the field.
                        Tracer<Draco>.WriteWarning(
                            exception, "Connect to media fails. Connection Id: {0}", e.ConnectionId);
                        throw;
                    }
                    // Readiness becomes true only after ConnectToMedia returns.
                    productConnected = true;
                }

                // Example: an event ("X", true) that connects gives state ("X", true, true), while
                // ("X", false) gives ("X", false, false).
                state = new DracoState(e.ConnectionId, e.ProductConnected, productConnected);
                changedEventArgs = new DracoStateChangedEventArgs(oldState, state);

            }
            // Raised after the lock is released, so handlers do not run while holding syncRoot.
            OnStateChanged(changedEventArgs);
        }

        private void OnStateChanged(DracoStateChangedEventArgs args)
        {
            // The handler is copied to a local so a concurrent unsubscribe cannot cause a null
            // invocation.
            var stateChanged = StateChanged;
            if (stateChanged != null)
            {
                stateChanged(this, args);
            }
        }
    }
}
