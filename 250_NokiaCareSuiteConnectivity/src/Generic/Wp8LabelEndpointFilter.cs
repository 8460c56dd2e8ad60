/*
 * Matches an endpoint in one of two ways. Either its product id contains the Win8 pattern and its
 * port id ends in "&4", or its product id contains the Blue pattern and its interface GUID equals
 * the Blue GUID, ignoring case. It uses the same two product ids as the chi-test and modem
 * filters, differing only in port suffix and GUID.
 */
namespace Nokia.CareSuite.Connectivity.Generic
{
    using System;
    using Nokia.CareSuite.Generic.Primitives;
    using System.Text.RegularExpressions;

    public sealed class Wp8LabelEndpointFilter : IDeviceEndpointFilter
    {
        private const string Win8ProductId = "0421 0660";
        private const string Win8PortSuffix = "&4";
        private const string BlueProductId = "0421 0713";
        private const string BlueDeviceInterfaceGuid = "{f4fe0c27-7304-4ed7-aab5-130893b84b6f}";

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
