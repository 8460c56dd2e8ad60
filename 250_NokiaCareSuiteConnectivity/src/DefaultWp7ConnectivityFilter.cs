/*
 * Returns true, meaning leave out, for a missing or empty product id or one that contains none of
 * seven patterns. The regex is not anchored, so a match anywhere in the id counts. A null
 * connection throws.
 */
namespace Nokia.CareSuite.Connectivity
{
    using System;
    using System.ComponentModel.Composition;
    using System.Text.RegularExpressions;

    [Export(typeof(IWp7ConnectivityFilter))]
    public sealed class DefaultWp7ConnectivityFilter : IWp7ConnectivityFilter
    {
        public bool PreFilterConnection(FuseConnectionInternal connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            return string.IsNullOrEmpty(connection.ProductId) ||
                   !Regex.IsMatch(connection.ProductId, "045E 04EC|05C6 QCOM|0421 05EF|0421 05EE|0421 5F4|0421 05ED|0421 065C");
        }
    }
}
