namespace Nokia.CareSuite.ProductAdaptation
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq.Expressions;
    using Nokia.CareSuite.Connectivity;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.Merak;
    using Nokia.Merak.DeviceInformation;
    using Nokia.Merak.Primitives;

    /// <summary>
    /// Braretix class
    /// </summary>
    public abstract class Braretix: IDisposable, IPartImportsSatisfiedNotification
    {
        private readonly object syncRoot;
        private readonly ISelectedConnection selectedConnection;
        private readonly DeviceTypeMap deviceTypeMap;
        private readonly Expression<Func<DeviceIdentifier, bool>> filterExpression;
        private bool disposed;

        /// <summary>
        /// Occurs when the state of the Braretix changes
        /// </summary>
        public event EventHandler<BraretixStateChangedEventArgs> StateChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="Braretix"/> class.
        /// </summary>
        /// <param name="selectedConnection"></param>
        protected Braretix(ISelectedConnection selectedConnection)
        {
            this.syncRoot = new object();
            // Each device class GUID maps to the role the device info set assigns. One is a parent
            // device and the other is an endpoint.
            this.deviceTypeMap = new DeviceTypeMap(new Dictionary<Guid, DeviceType>
            {
                // USB-devices
                { new Guid("A5DCBF10-6530-11D2-901F-00C04FB951ED"), DeviceType.USB },

                // Interface classes
                { new Guid("25349cf2-b61f-479e-bafe-3a73217449d7"), DeviceType.DeviceInterface }
            });

            ParameterExpression deviceIdentifier = Expression.Parameter(typeof(DeviceIdentifier), "identifier");
            // The filter lambda is built at run time and calls the DeviceIdentifier Vid method
            // with "0421".
            MethodCallExpression pidMatch = Expression.Call(deviceIdentifier, typeof(DeviceIdentifier).GetMethod("Vid", new[] { typeof(string) }), Expression.Constant("0421"));
            this.filterExpression = Expression.Lambda<Func<DeviceIdentifier, bool>>(pidMatch, deviceIdentifier);

            // The filter and type map are built before this null check, so a null argument fails
            // only after that work is done.
            if (selectedConnection == null)
            {
                throw new ArgumentNullException("selectedConnection");
            }

            this.selectedConnection = selectedConnection;
        }

        /// <summary>
        /// Gets the connection id.
        /// </summary>
        public string ConnectionId { get; private set; }

        /// <summary>
        /// Gets if product is connected.
        /// </summary>
        public bool IsProductConnected { get; private set; }

        /// <summary>
        /// Gets if the product is ready for use.
        /// </summary>
        public bool IsReady { get; protected set; }

        /// <summary>
        /// Gets the old state of the product connection.
        /// </summary>
        protected BraretixState OldState { get; set; }

        /// <summary>
        /// Gets or sets the state of the product connection.
        /// </summary>
        protected BraretixState State { get; set; }

        /// <summary>
        /// Gets the device path of the product.
        /// </summary>
        protected string DevicePath { get; private set; }

        /// <summary>
        /// Gets the device info set.
        /// </summary>
        protected DeviceInfoSet DeviceInfoSet { get; private set; }

        #region IBraretix Members

        /// <summary>
        /// Gets the state.
        /// </summary>
        /// <returns>State of the product connection.</returns>
        public BraretixState GetState()
        {
            return this.State;
        }

        /// <summary>
        /// Suppress endpoint events.
        /// </summary>
        public void SuppressEvents()
        {
            this.selectedConnection.SuppressEvents();
        }

        /// <summary>
        /// Resume endpoint events.
        /// </summary>
        public void ResumeEvents()
        {
            this.selectedConnection.ResumeEvents();
        }

        /// <summary>
        /// Refresh endpoint events.
        /// </summary>
        public void Refresh()
        {
            this.selectedConnection.Refresh();
        }
        #endregion

        #region IPartImportsSatisfiedNotification Members

        /// <summary>
        /// Initialize method.
        /// </summary>
        public void Initialize()
        {
            // Initialize a new instance of device info set
            this.DeviceInfoSet = new DeviceInfoSet
            {
                DeviceTypeMap = this.deviceTypeMap,
                Filter = this.filterExpression
            };

            this.selectedConnection.ConnectionChanged += this.HandleConnectionChangedOrUpdated;
            this.selectedConnection.ConnectionUpdated += this.HandleConnectionChangedOrUpdated;

            // The first refresh raises a state change, so listeners attached before imports were
            // satisfied see the initial state.
            this.RefreshConnectionData(this.selectedConnection.Connection, true);
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// The dispose method from IDisposable implementation.
        /// </summary>
        public void Dispose()
        {
            // Dispose can be called more than once, and only the first call unsubscribes and
            // clears State.
            if (this.disposed)
            {
                return;
            }

            this.selectedConnection.ConnectionChanged -= this.HandleConnectionChangedOrUpdated;
            this.selectedConnection.ConnectionUpdated -= this.HandleConnectionChangedOrUpdated;

            this.State = null;
            this.disposed = true;
        }

        #endregion

        /// <summary>
        /// Connection location selector.
        /// </summary>
        protected abstract Func<string, string> ConnectionEndPointSelector { get; }

        /// <summary>
        /// Called when product state changed.
        /// </summary>
        protected abstract void OnProductStateChanged();

        /// <summary>
        /// Updates the state internal.
        /// </summary>
        protected void UpdateStateInternal()
        {
            // This refreshes without raising an event, so callers must read the state themselves
            // afterwards.
            this.RefreshConnectionData(this.selectedConnection.Connection, false);
        }

        /// <summary>
        /// Raises the State Changed event.
        /// </summary>
        protected void OnStateChanged(BraretixStateChangedEventArgs args)
        {
            EventHandler<BraretixStateChangedEventArgs> stateChanged = StateChanged;

            if (stateChanged != null)
            {
                stateChanged(this, args);
            }
        }

        void IPartImportsSatisfiedNotification.OnImportsSatisfied()
        {
            this.Initialize();
        }

        /// <summary>
        /// The lock covers only the field updates. The ConnectionEndPointSelector call inside it
        /// can block for up to a minute, and other refreshes wait for it.
        /// </summary>
        private void RefreshConnectionData(IConnection connectionToRefresh, bool productStateChanged)
        {
            MerakConnectionInternal connection = connectionToRefresh as MerakConnectionInternal;

            try
            {
                lock (this.syncRoot)
                {   
                    // All fields are cleared first, so any connection that is not a Merak
                    // connection with an identified product ends up as not connected and not
                    // ready.
                    this.IsProductConnected = false;
                    this.ConnectionId = null;
                    this.DevicePath = null;
                    this.IsReady = false;

                    // Only update if it's merak connection and a product is connected.
                    if (connection != null && connection.ProductIdentified)
                    {
                        this.DevicePath = this.ConnectionEndPointSelector(connection.DevicePath);

                        // Update property values.
                        this.IsProductConnected = true; // Product is connected ....
                        this.ConnectionId = connection.ConnectionId;
                        // Ready requires both a connection id and an endpoint path. A connected
                        // product whose endpoint was not found is connected but not ready.
                        this.IsReady = !String.IsNullOrEmpty(this.ConnectionId) && !String.IsNullOrEmpty(this.DevicePath);
                    }

                    // Cache the old state
                    this.OldState = this.State;

                    // Update the state.
                    this.State = new BraretixState(this.ConnectionId, this.IsProductConnected, this.IsReady);
                }
            }
            finally
            {
                // This runs in finally, so listeners are notified even when the selector throws.
                // In that case the state fields are already cleared but State is not yet replaced.
                if (productStateChanged)
                {
                    this.OnProductStateChanged();
                }
            }
        }

        /// <summary>
        /// The handler for connection change and update events.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Nokia.CareSuite.Connectivity.SelectedConnectionEventArgs" /> instance containing the event data.</param>
        private void HandleConnectionChangedOrUpdated(object sender, SelectedConnectionEventArgs e)
        {
            this.RefreshConnectionData(e.Connection, true);
        }
    }
}
