/*
 * Keeps one DTL connection attached to a USB endpoint of the selected connection whose product ID
 * and port suffix, or device interface GUID, match fixed values, and clears ConnectionId and
 * ProductConnected when none matches. After MEF builds the object, OnImportsSatisfied runs
 * Initialize, which subscribes to the selected connection's change events and does a first
 * refresh. Those events, Update and Initialize all go through RefreshConnectionData. That method
 * changes state under syncRoot and raises ConnectionStateChanged after the lock is released. The
 * DTL connection and connection services are created once from the FUSE loader and are released as
 * COM objects in Dispose.
 */
namespace Nokia.CareSuite.Connectivity
{
    using System;
    using System.ComponentModel.Composition;
    using System.Diagnostics.CodeAnalysis;
    using Nokia.CareSuite.Diagnostics;
    using FuseLib;
#pragma warning disable 1591

    /// <summary>
    /// Used to maintain access to the product via Chi.
    /// </summary>
    [Export(typeof(IChiModemConnection))]
    public sealed partial class ChiModemConnection : IChiModemConnection, IDisposable, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Raised when any change occurs regarding the state of the connection (connected, disconnected, etc...)
        /// </summary>
        public event EventHandler<ChiModemConnectionStateChangedEventArgs> ConnectionStateChanged;

        private readonly ISelectedConnection selectedConnection;
        private readonly FuseLoader fuseLoader;
        private readonly IMarshalHelper marshalHelper;
        /// <summary>
        /// Guards attachedState, ConnectionId, ProductConnected and the attach and detach calls
        /// made while refreshing.
        /// </summary>
        private readonly object syncRoot = new object();
        private readonly DtlConnection dtlConnection;
        private readonly IConnectionServices connectionServices;
        private bool disposed;
        /// <summary>
        /// True while the last refresh left dtlConnection attached to a matching endpoint. Each
        /// refresh reads it as the previous state and then rebuilds it from scratch.
        /// </summary>
        private bool attachedState;
        /// <summary>
        /// Read and written only by EndpointCountChanged.
        /// </summary>
        private int enpointCount;

        /// <summary>
        /// A comma separated list of connection IDs that are currently detected.
        /// </summary>
        public string ConnectionId
        {
            // Set only while refreshing. It is copied from the selected connection on a new attach
            // and reset to null whenever no endpoint matches.
            get;
            private set;
        }

        /// <summary>
        /// Indicates whether a product is connected in Chi mode.
        /// </summary>
        public bool ProductConnected
        {
            // On a new attach this is the selected connection's ProductConnected and
            // ProductIdentified combined. It is reset to false when nothing matches.
            get;
            private set;
        }

        [CLSCompliant(false)]
        public FuseLoader FuseLoader
        {
            get
            {
                return fuseLoader;
            }
        }

        /// <summary>
        /// MEF uses this constructor. It supplies the real FUSE loader and the Marshal wrapper.
        /// </summary>
        [ImportingConstructor]
        public ChiModemConnection(ISelectedConnection selectedConnection)
            : this(selectedConnection, new FuseLoaderClass(), new MarshalHelper())
        {
        }

        /// <summary>
        /// fuseLoader must be non-null, because the DTL connection and the connection services are
        /// created from it here and kept for the object's lifetime.
        /// </summary>
        internal ChiModemConnection(ISelectedConnection selectedConnection, FuseLoader fuseLoader, IMarshalHelper marshalHelper)
        {
            if (selectedConnection == null)
            {
                throw new ArgumentNullException("selectedConnection");
            }

            this.selectedConnection = selectedConnection;
            this.fuseLoader = fuseLoader;
            this.marshalHelper = marshalHelper;
            dtlConnection = this.fuseLoader.CreateDtlConnection();
            connectionServices = this.fuseLoader.CreateConnectionServices();
        }

        // This would be a constructor if it had parameters, and it doesn't
        /// <summary>
        /// Initializes after the constructor has executed.
        /// </summary>
        public void Initialize()
        {
            // Both events share one handler, so any change or update of the selected connection
            // triggers a refresh that may raise ConnectionStateChanged.
            selectedConnection.ConnectionChanged += HandleConnectionChanged;
            selectedConnection.ConnectionUpdated += HandleConnectionChanged;
            // The first refresh sends an event, so subscribers learn the current state even when
            // nothing is attached.
            RefreshConnectionData(selectedConnection.Connection, true);
        }

        [Obsolete("Use SuppressEvents() instead of SuppressEvents(true). Use ResumeEvents() and then Refresh() instead of SuppressEvents(false).")]
        public void SuppressEvents(bool suppress)
        {
            selectedConnection.SuppressEvents(suppress);
        }

        public void SuppressEvents()
        {
            selectedConnection.SuppressEvents();
        }

        public void ResumeEvents()
        {
            selectedConnection.ResumeEvents();
        }

        /// <summary>
        /// Forces a refresh.
        /// </summary>
        public void Refresh()
        {
            // This only asks the selected connection to refresh. Any resulting state change
            // reaches this object through HandleConnectionChanged if the selected connection
            // raises its events.
            selectedConnection.Refresh();
        }

        /// <summary>
        /// Updates the list of Chi connections.
        /// </summary>
        public void Update()
        {
            // Passing false updates the attach state and properties without raising
            // ConnectionStateChanged.
            RefreshConnectionData(selectedConnection.Connection, false);
        }

        [CLSCompliant(false)]
        public DtlConnection GetDtlConnection()
        {
            lock (syncRoot)
            {
                // The same instance is returned for the object's lifetime. Its attach state
                // changes as refreshes run.
                return dtlConnection;
            }
        }

        public void Dispose()
        {
            // A repeated call returns here, so handlers are removed and COM objects released only
            // once.
            if (disposed)
            {
                return;
            }

            selectedConnection.ConnectionChanged -= HandleConnectionChanged;
            selectedConnection.ConnectionUpdated -= HandleConnectionChanged;

            // Detach is called before the release, while the wrapper can still be used.
            dtlConnection.Detach();
            ReleaseComObject(dtlConnection);
            ReleaseComObject(connectionServices);
            ReleaseComObject(fuseLoader);

            disposed = true;
        }

        void IPartImportsSatisfiedNotification.OnImportsSatisfied()
        {
            Initialize();
        }

        private void HandleConnectionChanged(object sender, SelectedConnectionEventArgs e)
        {
            // Event-driven refreshes request an event, but RefreshConnectionData still withholds
            // it when an existing attachment simply persists.
            RefreshConnectionData(e.Connection, true);
        }

        /// <summary>
        /// Iterates through all attached FUSE connections checking for a Pelravik connection.
        /// If one is found, attempts to attach to it.
        /// </summary>
        private void RefreshConnectionData(IConnection connection, bool sendEvent)
        {
            // A connection that is not a Wp8ConnectionInternal, including null, gives null here.
            // That skips the search and goes straight to the detach-and-clear path in finally.
            Wp8ConnectionInternal wp8Connection = connection as Wp8ConnectionInternal;

            bool oldAttachedState;
            try
            {
                lock (syncRoot)
                {
                    // The previous state is captured and attachedState is cleared, so only a match
                    // found in this pass can set it back to true.
                    oldAttachedState = attachedState;
                    attachedState = false;

                    if (wp8Connection != null)
                    {
                        // A remembered attachment counts only if it belonged to this same selected
                        // connection. Otherwise a matching endpoint is attached afresh.
                        oldAttachedState &= ConnectionId == wp8Connection.ConnectionId;

                        // The loop walks a copy of the list, while the Exists check below still
                        // reads the original list.
                        System.Collections.Generic.List<FuseConnectionInternal> fuseConnections = new System.Collections.Generic.List<FuseConnectionInternal>(wp8Connection.FuseConnectionInternalList);

                        foreach (FuseConnectionInternal c in fuseConnections)
                        {
                            string portId = c.PortId;
                            string deviceInterfaceGuid = c.DeviceInterfaceGuid;
                            string mediaType = c.MediaType;

                            // Only USB entries whose port ID starts with the selected connection's
                            // port ID are considered. For example, with a selected port of "X",
                            // "X&6" passes and "Y&6" is skipped.
                            if (!mediaType.Equals("USB", StringComparison.InvariantCultureIgnoreCase) || string.IsNullOrEmpty(portId) || !portId.StartsWith(wp8Connection.PortId, StringComparison.InvariantCultureIgnoreCase))
                            {
                                continue;
                            }

                            // If any entry in the list has an empty product ID, nothing matches on
                            // this pass. attachedState then stays false and finally detaches.
                            bool existsEmptyProductId = wp8Connection.FuseConnectionInternalList.Exists(c1 => string.IsNullOrEmpty(c1.ProductId));
                            if (!existsEmptyProductId && !string.IsNullOrEmpty(c.ProductId))
                            {
                                // An entry matches if its product ID ends in "0660" and its port
                                // ID ends in "&6", or if its product ID ends in "0713" and its
                                // interface GUID equals the fixed value below.
                                bool isPelravik = c.ProductId.EndsWith("0660", StringComparison.InvariantCultureIgnoreCase) && portId.EndsWith("&6");
                                bool isPelravikAlternate = c.ProductId.EndsWith("0713", StringComparison.InvariantCultureIgnoreCase) &&
                                    deviceInterfaceGuid.Equals("{25cf6a21-ee0e-4d00-bb66-ca53173ec50a}", StringComparison.InvariantCultureIgnoreCase);
                                if (!isPelravik && !isPelravikAlternate)
                                {
                                    continue;
                                }

                                // oldAttachedState is not updated inside the loop. So each further
                                // match in the same pass detaches and attaches again, and the last
                                // match is the one left attached.
                                if (!oldAttachedState)
                                {
                                    dtlConnection.Detach();
                                    dtlConnection.Attach(connectionServices.GetConnectionIdentifier(c.ConnectionId));
                                    ConnectionId = wp8Connection.ConnectionId;
                                    ProductConnected = wp8Connection.ProductConnected && wp8Connection.ProductIdentified;
                                    Tracer<ChiModemConnection>.WriteInformation("Chi device attached.");
                                }

                                attachedState = true;
                            }
                        }

                        // The event is withheld only when an attachment stays in place. For
                        // example, true to true sends none, false to true sends one, and false to
                        // false sends one. When wp8Connection is null this line is skipped and the
                        // caller's flag stands.
                        sendEvent = sendEvent && (oldAttachedState != attachedState || !attachedState);
                    }
                }
            }
            finally
            {
                // This block runs even if attaching throws. A failed pass still detaches, clears
                // the properties and may raise the event before the exception propagates.
                ChiModemConnectionStateChangedEventArgs args;
                lock (syncRoot)
                {
                    if (!attachedState)
                    {
                        dtlConnection.Detach();
                        ConnectionId = null;
                        ProductConnected = false;
                        Tracer<ChiModemConnection>.WriteInformation("Device not in Chi mode.");
                    }

                    // The arguments are built under the lock, so they hold a consistent pair of
                    // values.
                    args = new ChiModemConnectionStateChangedEventArgs(ConnectionId, ProductConnected);
                }

                if (sendEvent)
                {
                    // Handlers run after syncRoot is released.
                    OnProductStateChanged(args);
                }
            }
        }

        /// <summary>
        /// Stores the given count and reports whether it differs from the stored one. With 2
        /// stored, passing 3 returns true, and passing 3 again returns false.
        /// </summary>
        private bool EndpointCountChanged(int currentEndPointCount)
        {
            int previousEndpointCount = enpointCount;
            enpointCount = currentEndPointCount;
            return previousEndpointCount != currentEndPointCount;
        }

        /// <summary>
        /// Helper method to make raising an event safer for a multi-threaded environment.
        /// </summary>
        /// <param name="args">Args.</param>
        private void OnProductStateChanged(ChiModemConnectionStateChangedEventArgs args)
        {
            // A handler removed between the null check and the call cannot cause a
            // NullReferenceException, because the local copy is what gets invoked.
            EventHandler<ChiModemConnectionStateChangedEventArgs> handler = ConnectionStateChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        private void ReleaseComObject(object o)
        {
            // Objects that are not COM objects, such as managed substitutes passed to the internal
            // constructor, are left alone.
            if (o != null && marshalHelper.IsComOBject(o))
            {
                marshalHelper.ReleaseComObject(o);
            }
        }
    }

    /// <summary>
    /// Holds the ConnectionId and ProductConnected values captured when the event was built. They
    /// cannot change after construction.
    /// </summary>
    public class ChiModemConnectionStateChangedEventArgs : EventArgs
    {
        public ChiModemConnectionStateChangedEventArgs(string connectionId, bool productConnected)
        {
            ConnectionId = connectionId;
            ProductConnected = productConnected;
        }

        public string ConnectionId
        {
            get;
            private set;
        }

        public bool ProductConnected
        {
            get;
            private set;
        }
    }
}
