/*
 * Event data carrying the FuseConnectionInternal that a FuseConnectivity event is about, fixed
 * when the event data is built.
 */
using System;

namespace Nokia.CareSuite.Connectivity
{
    public sealed class FuseConnectionInternalEventArgs : EventArgs
    {
        private readonly FuseConnectionInternal connection;

        public FuseConnectionInternalEventArgs(FuseConnectionInternal connection)
        {
            // Null is rejected here, so handlers can read Connection without a null check.
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            this.connection = connection;
        }

        public FuseConnectionInternal Connection
        {
            get
            {
                return connection;
            }
        }
    }
}
