namespace Nokia.CareSuite.ProductAdaptation
{
    using System;
    using Nokia.Braretix.Connectivity;

    /// <summary>
    /// ConnectivityProvider class
    /// </summary>
    public class ConnectivityProvider : IDisposable
    {
        private readonly IBraretixConnection braretixConnection;
        private readonly Action<IBraretixConnection> disposer;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectivityProvider"/> class.
        /// </summary>
        /// <param name="connection">Connection to the product.</param>
        /// <param name="disposer">Action to dispose.</param>
        public ConnectivityProvider(IBraretixConnection connection, Action<IBraretixConnection> disposer)
        {
            // Both arguments are required because Dispose calls the disposer on the connection
            // with no null check.
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            if (disposer == null)
            {
                throw new ArgumentNullException("disposer");
            }

            this.braretixConnection = connection;
            this.disposer = disposer;
        }

        /// <summary>
        /// Gets the connection.
        /// </summary>
        public IBraretixConnection Connection
        {
            get { return this.braretixConnection; }
        }

        /// <summary>
        /// Releases this provider instance.
        /// </summary>
        public void Dispose()
        {
            // Each call passes the same connection to the disposer again, and nothing here guards
            // against a repeated Dispose.
            this.disposer(this.braretixConnection);
        }
    }
}
