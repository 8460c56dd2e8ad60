namespace Nokia.Fuse
{
    using ConnectionServices = FuseLib.ConnectionServices;
    using IConnectionServices = FuseLib.IConnectionServices;

    /// <summary>
    /// ConnectionIdentifierList: creation and the Fuse connection events.
    /// </summary>
    public partial class ConnectionIdentifierList
    {
        /// <summary>
        /// Initializes a new instance of the ConnectionIdentifierList class and registers it to
        /// the connection events of Fuse.
        /// </summary>
        /// <param name="connectionServices">The Fuse connection services.</param>
        /// <param name="connectionManagement">The Fuse connection management.</param>
        /// <param name="invocationContext">The context that the Fuse calls run in.</param>
        internal ConnectionIdentifierList(IConnectionServices connectionServices, FuseLib.IConnectionManagement connectionManagement, IInvocationContext invocationContext)
        {
            this.context = invocationContext;
            this.connectionManagement = connectionManagement;
            this.connectionServices = (ConnectionServices)connectionServices;

            this.connectionServices.OnConnectionAdded += this.HandleConnectionAdded;
            this.connectionServices.OnConnectionModified += this.HandleConnectionModified;
            this.connectionServices.OnConnectionOrderChanged += this.HandleConnectionOrderChanged;
            this.connectionServices.OnConnectionRemoved += this.HandleConnectionRemoved;
        }

        /// <summary>
        /// Unregisters from the connection events of Fuse and lets the connection services go.
        /// </summary>
        internal void ReleaseConnectionServices()
        {
            if (this.connectionServices == null)
            {
                return;
            }

            this.connectionServices.OnConnectionAdded -= this.HandleConnectionAdded;
            this.connectionServices.OnConnectionModified -= this.HandleConnectionModified;
            this.connectionServices.OnConnectionOrderChanged -= this.HandleConnectionOrderChanged;
            this.connectionServices.OnConnectionRemoved -= this.HandleConnectionRemoved;
            this.connectionServices = null;
        }
    }
}
