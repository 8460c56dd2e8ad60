/*
 * Decides which connections the NCCD connectivity component drops. A true result means the
 * connection is filtered out, and only USB connections can get one.
 */
using System;
using System.ComponentModel.Composition;
using System.Text.RegularExpressions;

namespace Nokia.CareSuite.Connectivity
{
    [Export(typeof(INccdConnectivityFilter))]
    public sealed class DefaultNccdConnectivityFilter : INccdConnectivityFilter
    {
        public bool PreFilterConnection(FuseConnectionInternal connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            // The comparison is ordinal and case-sensitive, so any other spelling of the media
            // type also returns false.
            if (!string.Equals(connection.MediaType, "USB", StringComparison.Ordinal))
            {
                return false;
            }

            // IsMatch is unanchored, so a ProductId that contains any listed pattern anywhere
            // counts as a match.
            return !connection.ProductConnected || !connection.ProductIdentified ||
                   string.IsNullOrEmpty(connection.ProductId) ||
                   (Regex.IsMatch(connection.ProductId, "045E 04EC|05C6 QCOM|0421 05EF|0421 05EE|0421 5F4|0421 05ED|0421 065C") ||
                    Regex.IsMatch(connection.ProductId, "0421 0660|0421 0661|0421 066E"));
        }
    }
}
