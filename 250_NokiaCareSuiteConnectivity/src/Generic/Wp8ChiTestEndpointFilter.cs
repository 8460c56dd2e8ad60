/*
 * Matches an endpoint in one of two ways. Either its product id contains the Win8 pattern and its
 * port id ends in "&5", or its product id contains the Blue pattern and its interface GUID equals
 * the Blue GUID, ignoring case. So a Win8 product on port "X&5" matches, while a Blue product is
 * judged by its GUID whatever its port.
 */
namespace Nokia.CareSuite.Connectivity.Generic
{
    using System;
    using Nokia.CareSuite.Generic.Primitives;
    using System.Text.RegularExpressions;

    public sealed class Wp8ChiTestEndpointFilter : IDeviceEndpointFilter
    {
        private const string Win8ProductId = "0421 0660";
        private const string Win8PortSuffix = "&5";
        private const string BlueProductId = "0421 0713";
        private const string BlueDeviceInterfaceGuid = "{0190a804-e96b-42f3-8b1b-c521bd5f9fbe}";

        public bool Match(DeviceInterfaceInfo deviceInterfaceInfo)
        {
            if (deviceInterfaceInfo == null)
            {
                throw new ArgumentNullException("deviceInterfaceInfo");
            }

            var productId = deviceInterfaceInfo.ReadProductId();
            return (Regex.IsMatch(productId, Win8ProductId) &&
                deviceInterfaceInfo.ReadPortId().EndsWith(Win8PortSuffix)) ||

                (Regex.IsMatch(productId, BlueProductId) &&
                deviceInterfaceInfo.ReadDeviceInterfaceGuid().Equals(BlueDeviceInterfaceGuid, StringComparison.InvariantCultureIgnoreCase));
        }
    }
}
