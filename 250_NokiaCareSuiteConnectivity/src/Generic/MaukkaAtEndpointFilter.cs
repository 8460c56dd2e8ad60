/*
 * Matches an endpoint only when its product id contains one of two patterns and its port id ends
 * in "&1". Both must hold, so a matching product on port "X&2" fails. PapiEndpointFilter includes
 * it and negates the combined result.
 */
namespace Nokia.CareSuite.Connectivity.Generic
{
    using System;
    using Nokia.CareSuite.Generic.Primitives;
    using System.Text.RegularExpressions;

    public sealed class MaukkaAtEndpointFilter : IDeviceEndpointFilter
    {
        private const string ProductIds = "0421 069A|0421 069B";
        private const string PortIdSuffix = "&1";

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
