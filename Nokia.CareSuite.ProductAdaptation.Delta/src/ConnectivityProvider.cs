/*
 * Hands a Delta connection to a job and closes it (with its USB link) when the job disposes the
 * provider.
 */
using System;
using Nokia.Delta.Connectivity;

namespace Nokia.CareSuite.ProductAdaptation
{
    /// <summary>
    /// A connection to a Delta phone, owned by the caller until disposed.
    /// </summary>
    public class ConnectivityProvider : IDisposable
    {
        public ConnectivityProvider(Connection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            this.Connection = connection;
        }

        /// <summary>
        /// Gets the connection.
        /// </summary>
        public Connection Connection { get; private set; }

        public void Dispose()
        {
            this.Connection.Dispose();
        }
    }
}
