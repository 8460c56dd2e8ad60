using System;

namespace Nokia.CareSuite.Connectivity
{
    /// <summary>
    /// Contains the logic to determine whether or not the NCCD Connectivity component should treat a connection as eligible or not.
    /// </summary>
    public interface INccdConnectivityFilter
    {
        /// <summary>
        /// Invoked by the NCCD Connectivity component in order to determine whether a connection should be filtered out
        /// instead of being used as an NCCD Connectivity connection.
        /// </summary>
        /// <param name="connection">
        /// The connection object to filter.
        /// </param>
        /// <returns>
        /// If the connection is to be filtered out (i.e. it is not eligible) then the return value is true else the return
        /// value is false. In case of true the NccdConnectivity component will not handle that connection object in any way
        /// (i.e. it will not notify about this connection).
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// The connection parameter is null.
        /// </exception>
        bool PreFilterConnection(FuseConnectionInternal connection);
    }
}
