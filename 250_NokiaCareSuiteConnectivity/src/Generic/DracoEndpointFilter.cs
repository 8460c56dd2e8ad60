using System;
using System.Text.RegularExpressions;
using Nokia.CareSuite.Generic.Primitives;

namespace Nokia.CareSuite.Connectivity.Generic
{
    /// <summary>
    /// Device connection filter for identifying Draco endpoints
    /// </summary>
    /// <seealso cref="Nokia.CareSuite.Generic.Primitives.IDeviceEndpointFilter" />
    public sealed class DracoEndpointFilter : IDeviceEndpointFilter
    {
        private const string ProductId = "0421 067A|0421 067B|0421 067C";
        /// <summary>
        /// Predicate to check if a device interface info matches Draco
        /// interface based on a pattern for all the product IDs
        /// </summary>
        /// <param name="deviceInterfaceInfo">
        /// device interface information to be analyzed
        /// </param>
        /// <returns><c>true</c> if the device interface is Draco; 
        /// otherwise <c>false</c>
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// when <paramref name="deviceInterfaceInfo"/> is <c>null</c>
        /// </exception>
        public bool Match(DeviceInterfaceInfo deviceInterfaceInfo)
        {
            if (deviceInterfaceInfo == null)
                throw new ArgumentNullException("deviceInterfaceInfo");

            return Regex.IsMatch(
                deviceInterfaceInfo.ReadProductId(), ProductId);
        }
    }
}
