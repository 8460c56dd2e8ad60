/*
 * Endpoint filter that accepts an interface whose product id contains either listed id and whose
 * port id ends in "&0".
 */
using System;
using System.Text.RegularExpressions;

using Nokia.CareSuite.Generic.Primitives;

namespace Nokia.CareSuite.Connectivity.Generic
{
    public class MaukkaIsiEndpointFilter : IDeviceEndpointFilter
    {
        /// <summary>
        /// The | makes this a single unanchored regex alternation, so either id found anywhere in
        /// the product id string is a match.
        /// </summary>
        private const string ProductIds = "0421 069A|0421 069B";
        private const string PortIdSuffix = "&0";

        public bool Match(DeviceInterfaceInfo deviceInterfaceInfo)
        {
            if (deviceInterfaceInfo == null)
            {
                throw new ArgumentNullException("deviceInterfaceInfo");
            }

            return Regex.IsMatch(deviceInterfaceInfo.ReadProductId(), ProductIds) &&
                   deviceInterfaceInfo.ReadPortId().EndsWith(PortIdSuffix);
        }
    }
}
