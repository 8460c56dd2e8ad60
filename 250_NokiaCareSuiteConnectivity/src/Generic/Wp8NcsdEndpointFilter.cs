/*
 * Endpoint filter that accepts an interface when its product id contains either of two fixed ids;
 * the port id is not checked.
 */
using System;
using System.Text.RegularExpressions;

using Nokia.CareSuite.Generic.Primitives;

namespace Nokia.CareSuite.Connectivity.Generic
{
    public class Wp8NcsdEndpointFilter : IDeviceEndpointFilter
    {
        private const string Win8ProductId = "0421 0661";
        private const string BlueProductId = "0421 06FC";

        public bool Match(DeviceInterfaceInfo deviceInterfaceInfo)
        {
            if (deviceInterfaceInfo == null)
            {
                throw new ArgumentNullException("deviceInterfaceInfo");
            }
            
            var productId = deviceInterfaceInfo.ReadProductId();

            // Both constants are used as unanchored regex patterns, so a product id string with
            // extra text before or after either id still matches.
            return Regex.IsMatch(productId, Win8ProductId) || Regex.IsMatch(productId, BlueProductId);
        }
    }
}
