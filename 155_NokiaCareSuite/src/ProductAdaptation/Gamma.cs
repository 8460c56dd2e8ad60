namespace Nokia.CareSuite.ProductAdaptation
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using Nokia.CareSuite.Connectivity;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.Properties;
    using Nokia.Fuse;

    /// <summary>
    /// State class for Gamma. This class is immutable. All state changes in Gamma is
    /// acted by using method <see cref="GammaIsi.UpdateState"/>.
    /// </summary>
    public sealed class GammaState
    {
        private readonly string connectionId;
        private readonly bool isProductConnected;
        private readonly bool isReady;

        /// <summary>
        /// Initializes a new instance of the <see cref="GammaState"/> class.
        /// </summary>
        /// <param name="connectionId">Connection identifier.</param>
        /// <param name="isProductConnected">Product is connected.</param>
        /// <param name="isReady">Gamma is ready.</param>
        public GammaState(string connectionId, bool isProductConnected, bool isReady)
        {
            this.connectionId = connectionId;
            this.isProductConnected = isProductConnected;
            this.isReady = isReady;
        }

        /// <summary>
        /// Gets a value indicating whether Gamma is ready.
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
    /// Event args for changed gamma state.
    /// </summary>
    public class GammaStateChangedEventArgs : EventArgs
    {
        private readonly GammaState oldState;
        private readonly GammaState newState;

        /// <summary>
        /// Initializes a new instance of the <see cref="GammaStateChangedEventArgs"/> class.
        /// </summary>
        /// <param name="oldState">Old state.</param>
        /// <param name="newState">New state.</param>
        public GammaStateChangedEventArgs(GammaState oldState, GammaState newState)
        {
            this.oldState = oldState;
            this.newState = newState;
        }

        /// <summary>
        /// Gets new gamma state.
        /// </summary>
        public GammaState NewState
        {
            get
            {
                return this.newState;
            }
        }

        /// <summary>
        /// Gets old gamma state.
        /// </summary>
        public GammaState OldState
        {
            get
            {
                return this.oldState;
            }
        }
    }

    /// <summary>
    /// Gamma base implementation.
    /// </summary>
    /// <remarks>
    /// This implementation is thread safe.
    /// </remarks>
    public abstract partial class Gamma : IDisposable, IPartImportsSatisfiedNotification
    {
        private readonly ISelectedConnection selectedConnection;
        private readonly object syncRoot = new object();
        private readonly IDataPackage dataPackage;
        private readonly Func<Connection> connectionCreator;
        private readonly IConnectionManagement connectionManagement;
        private Nokia.Fuse.IConnection connection;
        private bool attachedState;
        private int enpointCount;
        private string variantConfiguration;
        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="Gamma"/> class.
        /// </summary>
        /// <param name="selectedConnection">The selected connection.</param>
        /// <param name="dataPackage">The data package.</param>
        /// <param name="connectionCreator">Connection creator.</param>
        /// <param name="connectionManagement">The connection management.</param>
        internal Gamma(ISelectedConnection selectedConnection, IDataPackage dataPackage, Func<Connection> connectionCreator, IConnectionManagement connectionManagement)
        {
            if (selectedConnection == null)
            {
                throw new ArgumentNullException("selectedConnection");
            }

            if (dataPackage == null)
            {
                throw new ArgumentNullException("dataPackage");
            }

            this.selectedConnection = selectedConnection;
            this.dataPackage = dataPackage;
            this.connectionCreator = connectionCreator;
            this.connectionManagement = connectionManagement;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Gamma"/> class.
        /// </summary>
        /// <param name="selectedConnection">The selected connection.</param>
        /// <param name="dataPackage">The data package.</param>
        protected Gamma(ISelectedConnection selectedConnection, IDataPackage dataPackage)
            : this(selectedConnection, dataPackage, new FuseService())
        {
        }

        /// <summary>
        /// Raised event when gamma state is changed.
        /// </summary>
        public event EventHandler<GammaStateChangedEventArgs> StateChanged;

        /// <summary>
        /// Gets or sets connection identifier.
        /// </summary>
        public string ConnectionId { get; private set; }

        /// <summary>
        /// Gets a value indicating whether product is connected.
        /// </summary>
        public bool IsProductConnected { get; private set; }

        /// <summary>
        /// Gets a value indicating is Gamma ready.
        /// </summary>
        public bool IsReady { get; protected set; }

        /// <summary>
        /// Gets or Sets Gamma state.
        /// </summary>
        protected GammaState State { get; set; }

        /// <summary>
        /// Gets Gamma Fuse connection.
        /// </summary>
        protected Nokia.Fuse.IConnection FuseConnection
        {
            get
            {
                return this.connection;
            }
        }

        /// <summary>
        /// Gets the port identifier suffix of the endpoint to attach to.
        /// </summary>
        protected abstract string ConnectionEndPointSuffix { get; }

        /// <summary>
        /// Initializes implementation.
        /// Read only methods can be called before Initialize method call.
        /// Methods which have impact on product must be called after Initialize method call.
        /// Preferable that Initialize method can be called in import satisfy method.
        /// </summary>
        public void Initialize()
        {
            // Subscriptions are made before the first refresh so that a connection change during
            // start-up is not missed. Calling this more than once adds duplicate handlers.
            this.dataPackage.CurrentDataPackageChanged += this.CurrentDataPackageChanged;
            this.selectedConnection.ConnectionChanged += this.HandleConnectionChangedOrUpdated;
            this.selectedConnection.ConnectionUpdated += this.HandleConnectionChangedOrUpdated;
            // The first refresh passes true, so the subclass is notified of the starting state.
            this.RefreshConnectionData(this.selectedConnection.Connection, true);
        }

        /// <summary>
        /// Gets Gamma current state.
        /// </summary>
        /// <returns>Gamma state.</returns>
        public GammaState GetState()
        {
            return this.State;
        }

        /// <summary>
        /// Suppress events
        /// </summary>
        public void SuppressEvents()
        {
            this.selectedConnection.SuppressEvents();
        }

        /// <summary>
        /// Resume events
        /// </summary>
        public void ResumeEvents()
        {
            this.selectedConnection.ResumeEvents();
        }

        /// <summary>
        /// Refresh connection status, if needed
        /// </summary>
        public void Refresh()
        {
            this.selectedConnection.Refresh();
        }

        /// <summary>
        /// Gets constructed connection variant configuration.
        /// </summary>
        /// <returns>String containing variant configuration; null if package is not set.</returns>
        public string GetVariantPackage()
        {
            return this.variantConfiguration;
        }

        /// <summary>
        /// Clean up of the Gamma object.
        /// </summary>
        public void Dispose()
        {
            if (this.disposed)
            {
                return;
            }

            this.dataPackage.CurrentDataPackageChanged -= this.CurrentDataPackageChanged;
            this.selectedConnection.ConnectionChanged -= this.HandleConnectionChangedOrUpdated;
            this.selectedConnection.ConnectionUpdated -= this.HandleConnectionChangedOrUpdated;
            lock (this.syncRoot)
            {
                if (this.attachedState && this.connection != null)
                {
                    this.connection.Detach();
                }
                this.attachedState = false;
            }

            // State is cleared and the attached channel detached; GetState returns null after
            // disposal.
            this.State = null;
            this.disposed = true;
        }

        /// <summary>
        /// Initializes gamma class. Initializes to monitor data package and selected connection.
        /// </summary>
        void IPartImportsSatisfiedNotification.OnImportsSatisfied()
        {
            this.Initialize();
        }

        /// <summary>
        /// Method to be able to raise state changed event in sub classes.
        /// </summary>
        /// <param name="args">args</param>
        protected void OnStateChanged(GammaStateChangedEventArgs args)
        {
            EventHandler<GammaStateChangedEventArgs> handler = this.StateChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// Updates internal state based on the current connection.
        /// Sub class is responsible for initializing and uninitializing modality (isi/generic/...) with <see cref="FuseConnection"/> object.
        /// </summary>
        protected void UpdateStateInternal()
        {
            // Passes false, so OnProductStateChanged is not called from here; the caller does its
            // own state update.
            this.RefreshConnectionData(this.selectedConnection.Connection, false);
        }

        /// <summary>
        /// Method to allow sub classes to react to product state changes.
        /// </summary>
        protected abstract void OnProductStateChanged();

        private void RefreshConnectionData(Nokia.CareSuite.Connectivity.IConnection connectionToRefresh, bool productStateChanged)
        {
            // A refresh for anything other than a DeltaConnectionInternal, including null, skips
            // the endpoint scan, so the finally block detaches and clears the connected state.
            DeltaConnectionInternal connection = connectionToRefresh as DeltaConnectionInternal;
            try
            {
                lock (this.syncRoot)
                {
                    var state = this.attachedState;
                    // Cleared before the scan so that a refresh which finds no matching endpoint,
                    // or which throws, leaves the instance detached; only a matching endpoint sets
                    // it back to true.
                    this.attachedState = false;
                    if (connection != null)
                    {
                        // Being attached before only counts if it was to the same connection
                        // identifier; switching to another connection forces a fresh attach.
                        state = state && (this.ConnectionId == connection.ConnectionId);
                        // This call also stores the new count, so comparing twice in one refresh
                        // would always report no change. Example: a previous count of 3 and a
                        // current count of 3 give false here; a current count of 4 gives true and
                        // saves 4.
                        var endpointCountChanged = this.EndpointCountChanged(connection.FuseConnectionInternalList.Count);
                        // Iterates over a copy so that changes made to the live list during the
                        // scan do not break the enumeration.
                        foreach (var fuseConnection in new List<FuseConnectionInternal>(connection.FuseConnectionInternalList))
                        {
                            var portId = fuseConnection.PortId;
                            var mediaType = fuseConnection.MediaType;
                            // An endpoint is a candidate only if it is on USB and its port
                            // identifier begins with the connection's port identifier, which
                            // limits the scan to endpoints under the selected port.
                            if (mediaType.Equals("USB", StringComparison.InvariantCultureIgnoreCase) &&
                                !string.IsNullOrEmpty(portId) &&
                                portId.StartsWith(connection.PortId, StringComparison.InvariantCultureIgnoreCase))
                            {
                                // Attaching waits until every endpoint in the list reports a
                                // product identifier; while any is still empty, nothing is
                                // attached and the finally block treats the device as not in the
                                // expected mode.
                                if (!connection.FuseConnectionInternalList.Exists(c => string.IsNullOrEmpty(c.ProductId)) &&
                                    !string.IsNullOrEmpty(fuseConnection.ProductId) &&
                                    portId.EndsWith(this.ConnectionEndPointSuffix))
                                {
                                    // Re-attaches when there was no valid attachment to this
                                    // connection, or when the endpoint count changed. An
                                    // already attached connection whose endpoint count is
                                    // unchanged keeps its current channel.
                                    if (!state || endpointCountChanged)
                                    {
                                        if (this.connection != null)
                                        {
                                            // The previous channel is detached before it is
                                            // replaced so that only one channel stays attached at
                                            // a time.
                                            this.connection.Detach();
                                        }

                                        // A new channel object is created for every attach and is
                                        // never reused after a detach.
                                        this.connection = this.connectionCreator();
                                        var connectionIdentifier = this.connectionManagement.GetConnectionIdentifier(fuseConnection.ConnectionId);
                                        this.connection.Attach(connectionIdentifier);
                                        this.ConnectionId = connection.ConnectionId;
                                        // A product counts as connected only when it is both
                                        // physically connected and identified.
                                        this.IsProductConnected = connection.ProductConnected && connection.ProductIdentified;

                                        Tracer<Gamma>.WriteInformation("Normal mode device attached.");
                                    }

                                    // This is set for every matching endpoint, even when
                                    // re-attaching was skipped, so that a still-valid attachment
                                    // is kept.
                                    this.attachedState = true;
                                }
                            }
                        }

                        // Subclass notification is only possible when the caller asked for it. It
                        // then fires when the attached status flipped, when not attached, or when
                        // the endpoint count changed.
                        productStateChanged = productStateChanged && (state != this.attachedState || !this.attachedState || endpointCountChanged);
                    }
                }
            }
            finally
            {
                // This runs in the finally block so that an exception while attaching still
                // detaches the channel and clears the identifier and connected flag before the
                // exception propagates.
                lock (this.syncRoot)
                {
                    if (!this.attachedState)
                    {
                        if (this.connection != null)
                        {
                            this.connection.Detach();
                        }

                        this.ConnectionId = null;
                        this.IsProductConnected = false;

                        Tracer<GammaIsi>.WriteInformation("Device not in correct mode.");
                    }
                }

                // OnProductStateChanged is called outside the lock, so subclass code and event
                // handlers do not run while syncRoot is held.
                if (productStateChanged)
                {
                    this.OnProductStateChanged();
                }
            }
        }

        private bool EndpointCountChanged(int currentEndPointCount)
        {
            // Stores the new count as a side effect; the first call compares against zero.
            var enpointCountBeforeChange = this.enpointCount;
            this.enpointCount = currentEndPointCount;

            return enpointCountBeforeChange != currentEndPointCount;
        }

        private void HandleConnectionChangedOrUpdated(object sender, SelectedConnectionEventArgs e)
        {
            this.RefreshConnectionData(e.Connection, true);
        }

        private void CurrentDataPackageChanged(object sender, DataPackageEventArgs e)
        {
            // The package path is only recorded while a channel exists and the product is
            // connected; otherwise the change is ignored and the previous value is kept.
            if (e.DataPackageInfo == null || string.IsNullOrEmpty(e.DataPackageInfo.VplPath) || this.connection == null || !this.IsProductConnected)
            {
                return;
            }

            Tracer<GammaIsi>.WriteInformation("Setting data package.");
            var variantId = e.DataPackageInfo.VplPath;

            try
            {
                this.variantConfiguration = variantId;
            }
            catch (Exception ex)
            {
                Tracer<GammaIsi>.WriteWarning(ex, "Datapackage could not be set");
                return;
            }
        }
    }
}
