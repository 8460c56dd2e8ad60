namespace Nokia.CareSuite.Connectivity
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using Diagnostics;
    using FuseLib;
    
    /// <summary>
    /// Implements <see cref="IPelravikLabelConnection"/>.
    /// </summary>
    [Export(typeof(IPelravikLabelConnection))]
    public sealed class PelravikLabelConnection : IPelravikLabelConnection, IDisposable, IPartImportsSatisfiedNotification
    {
        private readonly object syncRoot = new object();
        private readonly ISelectedConnection selectedConnection;
        private readonly FuseLoader fuseLoader;
        private readonly IMarshalHelper marshalHelper;
        private readonly DtlConnection dtlConnection;
        private readonly IConnectionServices connectionServices;
        private bool disposed;
        private bool attachedState;

        /// <summary>
        /// Event raised when connection state to a Pelravik device changes.
        /// This class raises two events:
        /// - one when the Pelravik device has been connected to MTC,
        /// - another one when the Pelravik device has been disconnected from MTC.
        /// 
        /// <code>
        /// _pelravikLabelConnection.ConnectionStateChanged += delegate
        /// {
        ///    // handle the event...
        /// };
        /// </code>
        /// </summary>
        public event EventHandler<PelravikLabelConnectionStateChangedEventArgs> ConnectionStateChanged;
        private int enpointCount;

        /// <summary>
        /// Initializes a new instance of the <see cref="PelravikLabelConnection" /> class.
        /// </summary>
        /// <param name="selectedConnection">Interface to a connection selector.</param>
        [ImportingConstructor]
        public PelravikLabelConnection(ISelectedConnection selectedConnection)
            : this(selectedConnection, new FuseLoaderClass(), new MarshalHelper())
        {   
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PelravikLabelConnection" /> class.
        /// </summary>
        /// <param name="selectedConnection">Interface to a connection selector.</param>
        /// <param name="fuseLoader">The native library loader.</param>
        /// <param name="marshalHelper">The marshal helper.</param>
        internal PelravikLabelConnection(ISelectedConnection selectedConnection, FuseLoader fuseLoader, IMarshalHelper marshalHelper)
        {
            if (selectedConnection == null)
            {
                throw new ArgumentNullException("selectedConnection");
            }

            this.selectedConnection = selectedConnection;
            this.fuseLoader = fuseLoader;
            this.marshalHelper = marshalHelper;
            this.dtlConnection = fuseLoader.CreateDtlConnection();
            this.connectionServices = fuseLoader.CreateConnectionServices();
        }

        /// <summary>
        /// Gets the ID of the Pelravik connection endpoint.
        /// </summary>
        public string ConnectionId
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a value indicating whether the product is connected.
        /// </summary>
        /// <value>
        /// <c>true</c> if product is connected; otherwise, <c>false</c>.
        /// </value>
        public bool ProductConnected { get; private set; }

        /// <summary>
        /// Gets a native library loader.
        /// </summary>
        [CLSCompliant(false)]
        public FuseLoader FuseLoader
        {
            get
            {
                return this.fuseLoader;
            }
        }

        /// <summary>
        /// Sets up the object, provides everything needed for the functionality.
        /// </summary>
        /// <remarks>
        /// Needs to get called after the object is created to enable the functionality.
        /// In MEF world it's done automatically.
        /// </remarks>
        public void Initialize()
        {
            this.selectedConnection.ConnectionChanged += this.HandleConnectionChanged;
            this.selectedConnection.ConnectionUpdated += this.HandleConnectionChanged;

            this.RefreshConnectionData(this.selectedConnection.Connection, true);
        }

        /// <summary>
        /// Suppresses events from the <see cref="ConnectionStateChanged"/>.
        /// </summary>
        /// <param name="suppress">If set to <c>true</c> events are suppressed.</param>
        [Obsolete("Use SuppressEvents() instead of SuppressEvents(true). Use ResumeEvents() and then Refresh() instead of SuppressEvents(false).")]
        public void SuppressEvents(bool suppress)
        {
            this.selectedConnection.SuppressEvents(suppress);
        }

        /// <summary>
        /// Suppresses events from the <see cref="ConnectionStateChanged"/>.
        /// </summary>
        public void SuppressEvents()
        {
            this.selectedConnection.SuppressEvents();
        }

        /// <summary>
        /// Resumes events from the <see cref="ConnectionStateChanged"/>.
        /// </summary>
        public void ResumeEvents()
        {
            this.selectedConnection.ResumeEvents();
        }

        /// <summary>
        /// Forces a refresh of the <see cref="ConnectionStateChanged"/>.
        /// </summary>
        public void Refresh()
        {
            this.selectedConnection.Refresh();
        }

        /// <summary>
        /// Updates the current connection status.
        /// </summary>
        public void Update()
        {
            this.RefreshConnectionData(this.selectedConnection.Connection, false);
        }

        /// <summary>
        /// Gets a <see cref="DtlConnection" /> instance for this Pelravik connection.
        /// </summary>
        /// <returns>
        /// Pelravik native <see cref="DtlConnection" />.
        /// </returns>
        [CLSCompliant(false)]
        public DtlConnection GetDtlConnection()
        {
            lock (this.syncRoot)
            {
                return this.dtlConnection;
            }
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            if (this.disposed)
            {
                return;
            }

            // Selected connection
            this.selectedConnection.ConnectionChanged -= this.HandleConnectionChanged;
            this.selectedConnection.ConnectionUpdated -= this.HandleConnectionChanged; 

            // Native dtl
            this.dtlConnection.Detach();

            // Native COM objects
            this.ReleaseComObject(this.dtlConnection);
            this.ReleaseComObject(this.connectionServices);
            this.ReleaseComObject(this.fuseLoader);

            this.disposed = true;
        }

        void IPartImportsSatisfiedNotification.OnImportsSatisfied()
        {
            this.Initialize();
        }

        private void HandleConnectionChanged(object sender, SelectedConnectionEventArgs e)
        {
            this.RefreshConnectionData(e.Connection, true);
        }

        private void RefreshConnectionData(IConnection connection, bool sendEvent)
        {
            try
            {
                var wp8Connection = connection as Wp8ConnectionInternal;

                lock (this.syncRoot)
                {
                    var wasAttached = this.attachedState;
                    this.attachedState = false;

                    if (wp8Connection != null)
                    {
                        wasAttached &= this.ConnectionId == wp8Connection.ConnectionId;

                        bool endpointCountChanged = this.EndpointCountChanged(wp8Connection.FuseConnectionInternalList.Count);

                        foreach (var fuseConnection in new List<FuseConnectionInternal>(wp8Connection.FuseConnectionInternalList))
                        {
                            var portId = fuseConnection.PortId;
                            var deviceInterfaceGuid = fuseConnection.DeviceInterfaceGuid;
                            var mediaType = fuseConnection.MediaType;
                            
                            // The Pelravik device is available also via SIP interface, which we don't support as a endpoint...
                            if (mediaType.Equals("USB", StringComparison.InvariantCultureIgnoreCase) &&
                                !string.IsNullOrEmpty(portId) && portId.StartsWith(wp8Connection.PortId, StringComparison.InvariantCultureIgnoreCase) && 
                                !wp8Connection.FuseConnectionInternalList.Exists(c => string.IsNullOrEmpty(c.ProductId)))  
                            {
                                if (!string.IsNullOrEmpty(fuseConnection.ProductId) &&
                                    (fuseConnection.ProductId.EndsWith("0660", StringComparison.InvariantCultureIgnoreCase) && portId.EndsWith("&4") ||   // FirstFuse maps Pelravik as TWL-IF -> &4
                                     fuseConnection.ProductId.EndsWith("0713", StringComparison.InvariantCultureIgnoreCase) &&                              // SecondFuse follows MS WP specification in that &4 means a my specific... 
                                     deviceInterfaceGuid.Equals("{f4fe0c27-7304-4ed7-aab5-130893b84b6f}", StringComparison.InvariantCultureIgnoreCase)))    // SPI BROM Driver -> Pop port BOOT03
                                {
                                    if (!wasAttached || endpointCountChanged)
                                    {
                                        this.dtlConnection.Detach();
                                        this.dtlConnection.Attach(this.connectionServices.GetConnectionIdentifier(fuseConnection.ConnectionId));

                                        this.ConnectionId = wp8Connection.ConnectionId;
                                        this.ProductConnected = wp8Connection.ProductConnected && wp8Connection.ProductIdentified;

                                        Tracer<PelravikLabelConnection>.WriteInformation("Label device attached.");
                                    }

                                    this.attachedState = true;
                                }
                            }
                        }
                        
                        sendEvent = sendEvent && (wasAttached != this.attachedState || (!this.attachedState || endpointCountChanged)); 
                     }
                }
            }
            finally                
            {
                PelravikLabelConnectionStateChangedEventArgs args;
                lock (this.syncRoot)
                {
                    if (!this.attachedState)
                    {
                        this.dtlConnection.Detach();

                        this.ConnectionId = null;
                        this.ProductConnected = false;

                        Tracer<PelravikLabelConnection>.WriteInformation("Device not in Label mode.");
                    }

                    args = new PelravikLabelConnectionStateChangedEventArgs(this.ConnectionId, this.ProductConnected);
                }

                if (sendEvent)
                {
                    this.OnProductStateChanged(args);
                }
            }
        }

        private bool EndpointCountChanged(int currentEndPointCount)
        {
            int lastEndpointCount = this.enpointCount;
            this.enpointCount = currentEndPointCount;
            return lastEndpointCount != currentEndPointCount;
        }

        /// <summary>
        /// Raises the <see cref="ConnectionStateChanged"/> event.
        /// </summary>
        /// <param name="args">The event args.</param>
        private void OnProductStateChanged(PelravikLabelConnectionStateChangedEventArgs args)
        {
            var handler = this.ConnectionStateChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        private void ReleaseComObject(object o)
        {
            if (o != null && this.marshalHelper.IsComOBject(o))
            {
                this.marshalHelper.ReleaseComObject(o);
            }
        }
    }
}
