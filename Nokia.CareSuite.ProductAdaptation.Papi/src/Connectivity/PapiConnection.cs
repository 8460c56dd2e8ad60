namespace Nokia.CareSuite.Connectivity
{
    using System;
    using System.ComponentModel.Composition;
    using System.Runtime.InteropServices;
    using Diagnostics;
    using FuseLib;

    /// <summary>
    /// Implements <see cref="IPapiConnection"/>: follows the selected connection and keeps the
    /// native DTL connection attached while the selection is an NCCD connection with an id.
    /// </summary>
    [Export(typeof(IPapiConnection))]
    public sealed class PapiConnection : IPapiConnection, IDisposable, IPartImportsSatisfiedNotification
    {
        private readonly object syncRoot = new object();
        private readonly ISelectedConnection selectedConnection;
        private readonly FuseLoader fuseLoader;
        private readonly DtlConnection dtlConnection;
        private readonly IConnectionServices connectionServices;
        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiConnection" /> class.
        /// </summary>
        /// <param name="selectedConnection">Interface to a connection selector.</param>
        [ImportingConstructor]
        public PapiConnection(ISelectedConnection selectedConnection)
            : this(selectedConnection, new FuseLoaderClass())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiConnection" /> class.
        /// </summary>
        /// <param name="selectedConnection">Interface to a connection selector.</param>
        /// <param name="fuseLoader">The native library loader.</param>
        internal PapiConnection(ISelectedConnection selectedConnection, FuseLoader fuseLoader)
        {
            if (selectedConnection == null)
            {
                throw new ArgumentNullException("selectedConnection");
            }

            this.selectedConnection = selectedConnection;
            this.fuseLoader = fuseLoader;
            this.dtlConnection = fuseLoader.CreateDtlConnection();
            this.connectionServices = fuseLoader.CreateConnectionServices();
        }

        /// <summary>
        /// Event raised when the Papi connection is changed or disconnected.
        /// </summary>
        public event EventHandler<PapiConnectionStateChangedEventArgs> ConnectionStateChanged;

        /// <summary>
        /// Gets the current connection id for currently connected unique cable connection.
        /// </summary>
        public string ConnectionId { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the product is connected.
        /// </summary>
        public bool ProductConnected { get; private set; }

        /// <summary>
        /// Sets up the object; the initial refresh raises <see cref="ConnectionStateChanged"/> so
        /// listeners get the starting state. In MEF world it's done automatically.
        /// </summary>
        public void Initialize()
        {
            this.selectedConnection.ConnectionChanged += this.HandleConnectionChanged;
            this.selectedConnection.ConnectionUpdated += this.HandleConnectionChanged;

            this.RefreshConnectionData(this.selectedConnection.Connection);
        }

        [Obsolete("Use SuppressEvents() instead of SuppressEvents(true). Use ResumeEvents() and then Refresh() instead of SuppressEvents(false).")]
        public void SuppressEvents(bool suppress)
        {
            this.selectedConnection.SuppressEvents(suppress);
        }

        public void SuppressEvents()
        {
            this.selectedConnection.SuppressEvents();
        }

        public void ResumeEvents()
        {
            this.selectedConnection.ResumeEvents();
        }

        public void Refresh()
        {
            this.selectedConnection.Refresh();
        }

        /// <summary>
        /// Gets the native <see cref="DtlConnection" /> of this Papi connection.
        /// </summary>
        [CLSCompliant(false)]
        public DtlConnection GetDtlConnection()
        {
            lock (this.syncRoot)
            {
                return this.dtlConnection;
            }
        }

        /// <summary>
        /// Unsubscribes, detaches and releases the native objects; later calls return at once.
        /// </summary>
        public void Dispose()
        {
            if (this.disposed)
            {
                return;
            }

            this.selectedConnection.ConnectionChanged -= this.HandleConnectionChanged;
            this.selectedConnection.ConnectionUpdated -= this.HandleConnectionChanged;

            this.dtlConnection.Detach();

            ReleaseComObject(this.dtlConnection);
            ReleaseComObject(this.connectionServices);
            ReleaseComObject(this.fuseLoader);

            this.disposed = true;
        }

        void IPartImportsSatisfiedNotification.OnImportsSatisfied()
        {
            this.Initialize();
        }

        private static void ReleaseComObject(object o)
        {
            if (o != null && Marshal.IsComObject(o))
            {
                Marshal.ReleaseComObject(o);
            }
        }

        private void HandleConnectionChanged(object sender, SelectedConnectionEventArgs e)
        {
            this.RefreshConnectionData(e.Connection);
        }

        private void RefreshConnectionData(IConnection connection)
        {
            PapiConnectionStateChangedEventArgs args;
            lock (this.syncRoot)
            {
                var lastConnectionId = this.ConnectionId;

                // Papi phones are reached through NCCD connections only.
                if (connection is NccdConnectionInternal)
                {
                    this.ConnectionId = connection.ConnectionId;
                    this.ProductConnected = connection.ProductConnected && connection.ProductIdentified;
                }
                else
                {
                    this.ConnectionId = null;
                    this.ProductConnected = false;
                }

                // Connection changed or connection is gone...
                if (!string.IsNullOrEmpty(lastConnectionId))
                {
                    this.dtlConnection.Detach();
                }

                if (!string.IsNullOrEmpty(this.ConnectionId))
                {
                    this.dtlConnection.Attach(this.connectionServices.GetConnectionIdentifier(this.ConnectionId));
                    Tracer<PapiConnection>.WriteInformation("Papi connection attached.");
                }

                args = new PapiConnectionStateChangedEventArgs(this.ConnectionId, this.ProductConnected);
            }

            this.OnConnectionStateChanged(args);
        }

        private void OnConnectionStateChanged(PapiConnectionStateChangedEventArgs args)
        {
            var handler = this.ConnectionStateChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
