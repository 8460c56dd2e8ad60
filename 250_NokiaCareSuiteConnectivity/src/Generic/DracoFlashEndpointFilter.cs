using System;
using System.Text.RegularExpressions;
using Nokia.CareSuite.Generic.Primitives;

namespace Nokia.CareSuite.Connectivity.Generic
{
    /// <summary>
    /// Device connection filter that identifies Draco Flash endpoint
    /// </summary>
    /// <seealso cref="Nokia.CareSuite.Generic.Primitives.IDeviceEndpointFilter" />
    public sealed class DracoFlashEndpointFilter : IDeviceEndpointFilter
    {
        private const string ProductId = "0421 067A";

        /// <summary>
        /// Predicate to check if a device interface info matches Draco flash
        /// interface based on a pattern for all the product ID associated with
        /// the suffixtch if Draco flsh interface or not
        /// </summary>
        /// <param name="deviceInterfaceInfo">
        /// device interface information to be analyzed
        /// </param>
        /// <returns><c>true</c> if the device interface informtion matches the
        /// <paramref name="deviceInterfaceInfo"/> is  is Draco flash interface;
        /// otherwise <c>false</c></returns>
        /// <exception cref="ArgumentNullException">
        ///  When <paramref name="deviceInterfaceInfo"/> is <c>null</c>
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
