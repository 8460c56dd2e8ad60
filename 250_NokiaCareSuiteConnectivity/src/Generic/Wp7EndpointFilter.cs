/*
 * Matches an endpoint whose product id contains any of seven patterns. The regex is unanchored, so
 * a pattern may sit anywhere in the id, and neither the port id nor the interface GUID is checked.
 */
namespace Nokia.CareSuite.Connectivity.Generic
{
    using System;
    using Nokia.CareSuite.Generic.Primitives;
    using System.Text.RegularExpressions;

    public sealed class Wp7EndpointFilter : IDeviceEndpointFilter
    {
        private const string ProductIds = "045E 04EC|05C6 QCOM|0421 05EF|0421 05EE|0421 5F4|0421 05ED|0421 065C";

        public bool Match(DeviceInterfaceInfo deviceInterfaceInfo)
        {
            if (deviceInterfaceInfo == null)
            {
                throw new ArgumentNullException("deviceInterfaceInfo");
            }

            return Regex.IsMatch(deviceInterfaceInfo.ReadProductId(), ProductIds);
        }
    }
}
