using System;
using System.Text.RegularExpressions;
using Nokia.CareSuite.Generic.Primitives;

namespace Nokia.CareSuite.Connectivity.Generic
{
    /// <summary>
    /// Filter to identify Draco ISI endpoint
    /// </summary>
    /// <seealso cref="Nokia.CareSuite.Generic.Primitives.IDeviceEndpointFilter" />
    public sealed class DracoIsiEndpointFilter : IDeviceEndpointFilter
    {
        private const string ProductIds = "0421 067B|0421 067C";
        private const string PortIdSuffix = "&0";

        /// <summary>
        /// Predicate to check if a device interface info matches Draco ISI
        /// interface: based on product ID and port id ending with "&0"
        /// </summary>
        /// <param name="deviceInterfaceInfo">
        /// device interface information to be analyzed
        /// </param>
        /// <returns><c>true</c> if the <paramref name="deviceInterfaceInfo"/>
        /// is compatible match to ISI Draco Endpoint;
        /// otherwise <c>false</c></returns>
        /// <exception cref="ArgumentNullException">
        /// When <paramref name="deviceInterfaceInfo"/> is <c>null</c>
        /// </exception>
        public bool Match(DeviceInterfaceInfo deviceInterfaceInfo)
        {
            if (deviceInterfaceInfo == null)
                throw new ArgumentNullException("deviceInterfaceInfo");

            return Regex.IsMatch(deviceInterfaceInfo.ReadProductId(), ProductIds)
                   && deviceInterfaceInfo.
                                 ReadPortId().EndsWith(PortIdSuffix);
        }
    }
}
