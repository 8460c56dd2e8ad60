namespace Nokia.CareSuite.Connectivity.Generic
{
    using System;
    using System.Text.RegularExpressions;
    using Nokia.CareSuite.Generic.Primitives;

    /// <summary>
    /// Implementation of <see cref="IDeviceEndpointFilter"/> collecting all devices BLUE or WIN8.
    /// </summary>
    public class Wp8UefiEndpointFilter : IDeviceEndpointFilter
    {
        /// <summary>
        /// Device product ID.
        /// </summary>
        private const string Win8ProductId = "0421 066E";

        /// <summary>
        /// Device product ID.
        /// </summary>
        private const string BlueProductId = "0421 0714";

        /// <summary>
        /// Determines whether a device matching an interface and USB Vendor ID.
        /// </summary>
        /// <param name="deviceInterfaceInfo">Device interface info</param>
        /// <returns>Whether the device matches the interface</returns>
        public bool Match(DeviceInterfaceInfo deviceInterfaceInfo)
        {
            if (deviceInterfaceInfo == null)
            {
                throw new ArgumentNullException("deviceInterfaceInfo");
            }

            string productId = deviceInterfaceInfo.ReadProductId();
            return Regex.IsMatch(productId, Win8ProductId) || Regex.IsMatch(productId, BlueProductId);
        }
    }
}
