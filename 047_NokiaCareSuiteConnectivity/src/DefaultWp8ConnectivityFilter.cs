/*
 * Decides which underlying connections are filtered out: one is rejected when its product id is
 * null or empty, or when the id contains none of three fixed patterns.
 */
namespace Nokia.CareSuite.Connectivity
{
    using System;
    using System.ComponentModel.Composition;
    using System.Text.RegularExpressions;

    [Export(typeof(IWp8ConnectivityFilter))]
    public sealed class DefaultWp8ConnectivityFilter : IWp8ConnectivityFilter
    {

        public bool PreFilterConnection(FuseConnectionInternal connection)
        {

            if(connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            // IsMatch searches anywhere in the id, so a pattern inside a longer id still counts.
            return 
                string.IsNullOrEmpty(connection.ProductId) 
                || !Regex.IsMatch(connection.ProductId, "0421 0660|0421 0661|0421 066E");
        }
    }
}
