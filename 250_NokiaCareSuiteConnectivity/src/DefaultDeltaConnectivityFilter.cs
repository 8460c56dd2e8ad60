using System;
using System.Text.RegularExpressions;

namespace Nokia.CareSuite.Connectivity
{
    /// <summary>
    /// Export the custom connection filtering rules for Delta connectivity
    /// </summary>
    /// <seealso cref="Nokia.CareSuite.Connectivity.IDeltaConnectivityFilter" />
    [System.ComponentModel.Composition.Export(typeof(IDeltaConnectivityFilter))]
    public sealed class DefaultDeltaConnectivityFilter : IDeltaConnectivityFilter
    {
        /// <summary>
        /// Predicate to check if a connection represented by <see cref="ProductId"/>
        /// can be filtered out or not
        /// </summary>
        /// <param name="connection">connection to be checked</param>
        /// <returns>
        /// <c>true</c> if the connection can be retained after filtering;
        /// otherwise <c>false</c>
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// When <paramref name="connection"/> is <c>null</c>
        /// </exception>
        public bool PreFilterConnection(FuseConnectionInternal connection)
        {
            if (connection == null) throw new ArgumentNullException("connection");

            return string.IsNullOrEmpty(connection.ProductId) ||
                   !Regex.IsMatch(connection.ProductId,
                       @"0421 06E4|0421 06E5|0421 06E6|0421 06E7|0421 06E8|0421 06E9|0421 06EA|0421 06ED|0421 06EE");
        }
    }
}
