/*
 * Common part of the Delta adaptations, after its Braretix sibling: it follows the selected
 * connection, and when that is a Merak (raw USB) connection with an identified product, picks the
 * device path that the subclass can talk to (ConnectionEndPointSelector). The state is the
 * connection id, whether a product is connected, and whether an endpoint was found (ready); each
 * change of the selected connection raises StateChanged with the old and new state.
 */
using System;
using System.ComponentModel.Composition;
using Nokia.CareSuite.Connectivity;

namespace Nokia.CareSuite.ProductAdaptation
{
    /// <summary>
    /// Implements common Delta functionality.
    /// </summary>
    public abstract class Delta : IDelta, IDisposable, IPartImportsSatisfiedNotification
    {
        private readonly object syncRoot = new object();
        private readonly ISelectedConnection selectedConnection;
        private DeltaIsiState state;
        private bool disposed;

        protected Delta(ISelectedConnection selectedConnection)
        {
            if (selectedConnection == null)
            {
                throw new ArgumentNullException("selectedConnection");
            }

            this.selectedConnection = selectedConnection;
        }

        /// <summary>
        /// Raised when the state of the adaptation changes.
        /// </summary>
        public event EventHandler<DeltaIsiStateChangedEventArgs> StateChanged;

        public string ConnectionId { get; private set; }

        public bool IsProductConnected { get; private set; }

        public bool IsReady { get; private set; }

        /// <summary>
        /// Gets the device path of the endpoint that the adaptation talks to.
        /// </summary>
        protected string DevicePath { get; private set; }

        /// <summary>
        /// Gets the endpoint path for a device path, or null when the device is not in this
        /// adaptation's mode.
        /// </summary>
        protected abstract Func<string, string> ConnectionEndPointSelector { get; }

        public DeltaIsiState GetState()
        {
            return this.state ?? new DeltaIsiState(null, false, false);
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

        public void UpdateState()
        {
            this.RefreshConnectionData(this.selectedConnection.Connection, false);
        }

        public void Initialize()
        {
            this.selectedConnection.ConnectionChanged += this.HandleConnectionChangedOrUpdated;
            this.selectedConnection.ConnectionUpdated += this.HandleConnectionChangedOrUpdated;
            this.RefreshConnectionData(this.selectedConnection.Connection, true);
        }

        public void Dispose()
        {
            if (this.disposed)
            {
                return;
            }

            this.selectedConnection.ConnectionChanged -= this.HandleConnectionChangedOrUpdated;
            this.selectedConnection.ConnectionUpdated -= this.HandleConnectionChangedOrUpdated;
            this.state = null;
            this.disposed = true;
        }

        void IPartImportsSatisfiedNotification.OnImportsSatisfied()
        {
            this.Initialize();
        }

        private void RefreshConnectionData(IConnection connectionToRefresh, bool productStateChanged)
        {
            MerakConnectionInternal connection = connectionToRefresh as MerakConnectionInternal;
            DeltaIsiStateChangedEventArgs args;
            lock (this.syncRoot)
            {
                this.IsProductConnected = false;
                this.ConnectionId = null;
                this.DevicePath = null;
                this.IsReady = false;
                if (connection != null && connection.ProductIdentified && connection.DevicePath != null)
                {
                    this.DevicePath = this.ConnectionEndPointSelector(connection.DevicePath);
                    this.IsProductConnected = true;
                    this.ConnectionId = connection.ConnectionId;
                    this.IsReady = !string.IsNullOrEmpty(this.ConnectionId) && !string.IsNullOrEmpty(this.DevicePath);
                }

                args = new DeltaIsiStateChangedEventArgs(this.GetState(), new DeltaIsiState(this.ConnectionId, this.IsProductConnected, this.IsReady));
                this.state = args.NewState;
            }

            EventHandler<DeltaIsiStateChangedEventArgs> handler = this.StateChanged;
            if (productStateChanged && handler != null)
            {
                handler(this, args);
            }
        }

        private void HandleConnectionChangedOrUpdated(object sender, SelectedConnectionEventArgs e)
        {
            this.RefreshConnectionData(e.Connection, true);
        }
    }
}
