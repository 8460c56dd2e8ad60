/*
 * Tracks phone connections reported by the Omsi module and publishes them through IConnectivity
 * events. When composition satisfies the imports, Initialize subscribes to the loader's Loaded
 * event and starts loading. Once loaded, OnOmsiLoaded hooks PhoneConnected, whose handler adds,
 * updates or removes entries in the shared OmsiConnectionList and raises the matching event.
 * RefreshConnection rereads phone details on a thread-pool thread, and Dispose unhooks the
 * handlers and raises ConnectionRemoved for each tracked connection.
 */
namespace Nokia.CareSuite.Connectivity
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.Threading;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.Omsi;
    using Nokia.Omsi.Data;
    using Nokia.Omsi.Module.v20;

    [Export(typeof(IConnectivity))]
    public sealed class OmsiConnectivity : IConnectivity, IDisposable, IPartImportsSatisfiedNotification
    {
        #region IConnectivity Members

        public event EventHandler<ConnectionEventArgs> ConnectionAdded;
        public event EventHandler<ConnectionEventArgs> ConnectionRemoved;
        public event EventHandler<ConnectionEventArgs> ConnectionParametersUpdated;
        public event EventHandler<ConnectionEventArgs> ConnectionUpdated;
       
        #endregion /* IConnectivity Members */

        /// <summary>
        /// Filled in by composition, or by SetOmsiLoader when the part is created by hand.
        /// </summary>
        [Import]
        internal IOmsiLoader OmsiLoader { get; set; }

        private OmsiConnectionList connections = new OmsiConnectionList();
        private bool disposed = false;

        #region IPartImportsSatisfiedNotification Members

        /// <summary>
        /// Called when all imported properties of the <see cref="OmsiConnectivity"/> part have been set.
        /// </summary>
        public void Initialize()
        {
            // Check if omsi loader has been set
            if (this.OmsiLoader == null)
            {
                // Reached when neither composition nor SetOmsiLoader supplied a loader before
                // Initialize ran.
                throw new InvalidOperationException("OmsiLoader not set.");
            }

            // Subscribing before Load means a Loaded event raised while Load is still running is
            // handled.
            this.OmsiLoader.Loaded += this.OnOmsiLoaded;
            this.OmsiLoader.Load();
        }

        /// <summary>
        /// Without composition, a caller sets the loader here and must then call Initialize itself.
        /// </summary>
        public void SetOmsiLoader(IOmsiLoader omsiLoader)
        {
            this.OmsiLoader = omsiLoader;
        }

        #endregion /* IPartImportsSatisfiedNotification Members */

        #region IDisposable Members

        public void Dispose()
        {
            // A repeated call returns here; after the first call the connection list reference is
            // null.
            if (this.disposed == true)
            {
                return;
            }

            this.OmsiLoader.Loaded -= this.OnOmsiLoaded;
            this.OmsiLoader.OmsiModule.PhoneConnected -= this.OnPhoneConnected;
            // Removal events go out while the list still exists.
            this.DisposeConnectionsList();
            this.connections = null;

            this.disposed = true;
        }

        #endregion /* IDisposable Members */

        #region IConnectivity Members

        /// <summary>
        /// Gets all available connections.
        /// </summary>
        /// <returns>
        /// All available device connections.
        /// </returns>
        public Collection<IConnection> GetAllConnections()
        {
            return this.connections.GetList();
        }

        /// <summary>
        /// Refresh the connection.
        /// </summary>
        /// <param name="connection">The connection to be refreshed.</param>
        public void RefreshConnection(IConnection connection)
        {
            // The connection travels as the work-item state and also serves as the lock object for
            // the refresh.
            ThreadPool.QueueUserWorkItem(conn =>
                {
                    OmsiConnectionInternal omsiConnection = connection as OmsiConnectionInternal;
                    // TryEnter skips a refresh while another refresh of the same connection is
                    // running, instead of waiting; arguments of any other IConnection type are
                    // ignored.
                    if (omsiConnection != null && Monitor.TryEnter(conn))
                    {
                        try
                        {
                            // Update catches errors from reading and parsing the model name, so
                            // ConnectionUpdated is raised even when the product fields were
                            // cleared.
                            omsiConnection.Update(new PhoneInfo(this.OmsiLoader.OmsiModule, omsiConnection.OclConnection));
                            this.RaiseEvent<ConnectionEventArgs>(this.ConnectionUpdated, new ConnectionEventArgs(omsiConnection));
                        }
                        finally
                        {
                            // Released in finally so a throwing Update or event handler cannot
                            // leave the connection locked.
                            Monitor.Exit(conn);
                        }
                    }
                }, connection);
        }

        /// <summary>
        /// Returns null for an unknown Id.
        /// </summary>
        public Connection GetOclConnection(string connectionId)
        {
            OmsiConnectionInternal connection = this.connections.Find(connectionId);
            return connection != null ? connection.OclConnection : null;
        }

        #endregion /* IConnectivity Members */

        #region IPartImportsSatisfiedNotification Members

        /// <summary>
        /// Composition calls this once imports are set, and it only forwards to Initialize.
        /// </summary>
        void System.ComponentModel.Composition.IPartImportsSatisfiedNotification.OnImportsSatisfied()
        {
            this.Initialize();
        }

        #endregion /* IPartImportsSatisfiedNotification Members */

        private void OnOmsiLoaded(object sender, EventArgs e)
        {
            // PhoneConnected is hooked only after loading, and the Loaded handler removes itself
            // so a repeated Loaded cannot attach the handler twice.
            this.OmsiLoader.OmsiModule.PhoneConnected += this.OnPhoneConnected;
            this.OmsiLoader.Loaded -= this.OnOmsiLoaded;
        }

        /// <summary>
        /// Disposes the <see cref="OmsiConnectionList"/> object.
        /// </summary>
        private void DisposeConnectionsList()
        {
            // The copy is taken before clearing, so handlers of the removal events already see an
            // empty list.
            Collection<IConnection> conns = this.connections.GetList();
            this.connections.Clear();
            foreach (IConnection conn in conns)
            {
                this.RaiseEvent<ConnectionEventArgs>(this.ConnectionRemoved, new ConnectionEventArgs(conn));
            }
        }

        /// <summary>
        /// An unknown connected Id is added and raises ConnectionAdded; a known connected entry
        /// with an empty product type is reparsed and raises ConnectionUpdated, then
        /// ConnectionParametersUpdated; a known entry that is no longer connected is removed and
        /// raises ConnectionRemoved. An unknown disconnected Id, or a known one with a product
        /// type, is ignored.
        /// </summary>
        private void OnPhoneConnected(object sender, PhoneConnectedEventArgs e)
        {
            OmsiConnectionInternal conn = this.connections.Find(e.OmsiDeviceConnection);
            if (conn == null)
            {
                if (e.OmsiDeviceConnection.IsPhoneConnected == true)
                {
                    // Add returns false if another thread inserted the same Id after the Find
                    // above, which keeps ConnectionAdded from being raised twice.
                    if (this.connections.Add(e.OmsiDeviceConnection) == true)
                    {
                        // Looked up again to get the wrapper the list created.
                        conn = this.connections.Find(e.OmsiDeviceConnection);
                        this.RaiseEvent<ConnectionEventArgs>(this.ConnectionAdded, new ConnectionEventArgs(conn));
                    }
                }
            }
            else
            {
                if (e.OmsiDeviceConnection.IsPhoneConnected == true)
                {
                    if (string.IsNullOrEmpty(conn.ProductType) == true)
                    {
                        // Reparses the description and marks the entry identified.
                        conn.Update(e.OmsiDeviceConnection);
                        this.RaiseEvent<ConnectionEventArgs>(this.ConnectionUpdated, new ConnectionEventArgs(conn));
                        this.RaiseEvent<ConnectionEventArgs>(this.ConnectionParametersUpdated, new ConnectionEventArgs(conn));
                    }
                }
                else
                {
                    this.connections.Remove(conn.OclConnection);
                    this.RaiseEvent<ConnectionEventArgs>(this.ConnectionRemoved, new ConnectionEventArgs(conn));
                }
            }
        }

        /// <summary>
        /// Raises the specified event.
        /// </summary>
        /// <typeparam name="T">Type of the event.</typeparam>
        /// <param name="handler">The event handler.</param>
        /// <param name="args">Event arguments of the event.</param>
        private void RaiseEvent<T>(EventHandler<T> handler, T args) where T : EventArgs
        {
            // The handler is passed in as a value, so this null check covers the case with no
            // subscribers; handlers then run synchronously on the calling thread.
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
