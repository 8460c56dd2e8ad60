/*
 * Decides which fuse connections to leave out. It returns true for a connection with no product
 * id, or whose product id contains none of four patterns anywhere, so only matching connections
 * pass. A null connection throws.
 */
namespace Nokia.CareSuite.Connectivity
{
    using System;
    using System.ComponentModel.Composition;
    using System.Text.RegularExpressions;

    [Export(typeof(IMaukkaConnectivityFilter))]
    public sealed class DefaultMaukkaConnectivityFilter : IMaukkaConnectivityFilter
    {
        public bool PreFilterConnection(FuseConnectionInternal connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            // Maukka connections: "Castor Virtual Interface"
            return string.IsNullOrEmpty(connection.ProductId) ||
                   !Regex.IsMatch(connection.ProductId, "0421 069A|0421 069B|0421 069C|0421 06FB");
        }
    }
}
