using Nokia.CareSuite.Connectivity;
using System;
using System.Linq;

namespace Nokia.CareSuite.MultiSoftwareUpdater
{
    /// <summary>
    /// Our custom filter for Wezen connections.
    /// </summary>
    sealed class CustomWp7ConnectivityFilter : IWp7ConnectivityFilter
    {
        #region Properties

        /// <summary>
        /// Default Wp7 connectivity filter.
        /// </summary>
        private readonly IWp7ConnectivityFilter defaultConnectivityFilter = new DefaultWp7ConnectivityFilter(); 

        #endregion

        #region IWp7ConnectivityFilter Members

        /// <summary>
        /// Pre filter handle defining if a connection should be filtered out or not.
        /// </summary>
        /// <param name="connection">The connection to be pre filtered.</param>
        /// <returns>
        /// True to filter a product connection out, otherwise false.
        /// </returns>
        public bool PreFilterConnection(FuseConnectionInternal connection)
        {
            if (defaultConnectivityFilter.PreFilterConnection(connection))
            {
                return true;
            }

            return !connection.ProductId.Contains("0421 05EF");
        }

        #endregion
    }
}
