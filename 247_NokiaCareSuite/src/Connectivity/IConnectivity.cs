/*
 * Declares the same events and calls as the connection manager, but it is disposable and returns a
 * modifiable Collection instead of a read-only one.
 */
using System;
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.Connectivity
{
    public interface IConnectivity : IDisposable
    {
        event EventHandler<ConnectionEventArgs> ConnectionAdded;
        event EventHandler<ConnectionEventArgs> ConnectionRemoved;
        event EventHandler<ConnectionEventArgs> ConnectionParametersUpdated;
        event EventHandler<ConnectionEventArgs> ConnectionUpdated;

        Collection<IConnection> GetAllConnections();
        void RefreshConnection(IConnection connection); 
    }
}
