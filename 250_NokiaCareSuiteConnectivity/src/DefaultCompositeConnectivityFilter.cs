namespace Nokia.CareSuite.Connectivity
{
    using System;
    using System.ComponentModel.Composition;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Coupling criteria for the composite connections
    /// </summary>
    [Export(typeof(ICompositeConnectivityFilter))]
    public sealed class DefaultCompositeConnectivityFilter : ICompositeConnectivityFilter
    {
        public bool PreFilterConnection(FuseConnectionInternal connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            // Os b and c connections are the same: "Castor Mixed Interface"
            return string.IsNullOrEmpty(connection.ProductId) ||
                   !Regex.IsMatch(connection.ProductId, "0421 067A|0421 067B|0421 067C");
        }
    }
}
