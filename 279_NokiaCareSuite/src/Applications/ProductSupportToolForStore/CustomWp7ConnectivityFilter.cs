/*
 * Widens DefaultWp7ConnectivityFilter. A connection passes when the default filter accepts it, or
 * otherwise when its ProductId lacks one fixed id fragment.
 */
using Nokia.CareSuite.Connectivity;

namespace Nokia.CareSuite.Applications.ProductSupportToolForStore
{
    /// <summary>
    /// Custom connectivity filter.
    /// </summary>
    internal sealed class CustomWp7ConnectivityFilter : IWp7ConnectivityFilter
    {
        private readonly IWp7ConnectivityFilter defaultConnectivityFilter = new DefaultWp7ConnectivityFilter();

        /// <summary>
        /// Method prefilts connection.
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>
        public bool PreFilterConnection(FuseConnectionInternal connection)
        {
            if (defaultConnectivityFilter.PreFilterConnection(connection))
            {
                return true;
            }

            // Reached only when the default filter returned false. It is an ordinal substring
            // test, so the fragment is matched anywhere in ProductId.
            return !connection.ProductId.Contains("0421 05EF");
        }   
    }
}
