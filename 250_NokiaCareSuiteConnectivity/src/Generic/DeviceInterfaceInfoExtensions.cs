using Nokia.CareSuite.Generic.Primitives;

namespace Nokia.CareSuite.Connectivity.Generic
{
    /// <summary>
    /// Extensions on <see cref="DeviceInterfaceInfo"/>
    /// </summary>
    public static class DeviceInterfaceInfoExtensions
    {
        /// <summary>
        /// Reads the 'connection name' property from the device interface
        /// </summary>
        /// <param name="interfaceInfo">device interface info</param>
        /// <returns>connection name</returns>
        public static string ReadConnectionName(
            this DeviceInterfaceInfo interfaceInfo)
        {
            return interfaceInfo.ReadProperty("ConnectionName");
        }

        /// <summary>
        /// Reads the 'media type' property from the device interface
        /// </summary>
        /// <param name="interfaceInfo">device interface info</param>
        /// <returns>Comma seperated list of transports </returns>
        public static string ReadMediaType(
            this DeviceInterfaceInfo interfaceInfo)
        {
            return interfaceInfo.ReadProperty("MediaType");
        }

        /// <summary>
        /// Reads the product type of attached device from the device interface
        /// information
        /// </summary>
        /// <param name="interfaceInfo">device interface info</param>
        /// <returns>device interface information</returns>
        public static string ReadProductType(
            this DeviceInterfaceInfo interfaceInfo)
        {
            return interfaceInfo.ReadProperty("ProductType");
        }

        /// <summary>
        /// Reads the 'product name' property from the device interface
        /// </summary>
        /// <param name="interfaceInfo">device interface info</param>
        /// <returns>device model as marketing string</returns>
        public static string ReadProductName(
            this DeviceInterfaceInfo interfaceInfo)
        {
            return interfaceInfo.ReadProperty("ProductName");
        }

        /// <summary>
        /// Reads the 'product id' property from the device interface
        /// </summary>
        /// <param name="interfaceInfo">device interface info</param>
        /// <returns>string containing VID & PIDs</returns>
        public static string ReadProductId(
            this DeviceInterfaceInfo interfaceInfo)
        {
            return interfaceInfo.ReadProperty("ProductId");
        }

        /// <summary>
        /// Reads the 'debug port id' property from the device interface
        /// </summary>
        /// <param name="interfaceInfo">device interface info</param>
        /// <returns>the COM port number</returns>
        public static string ReadPortId(
            this DeviceInterfaceInfo interfaceInfo)
        {
            return interfaceInfo.ReadProperty("PortId");
        }

        /// <summary>
        /// Reads the 'product connected' property from the device
        /// interface
        /// </summary>
        /// <param name="interfaceInfo">device interface info</param>
        /// <returns>
        /// <c>"TRUE"</c> if a device of the type searched for by the Fuse
        /// service and a debug port has been opened is available;
        /// otherwise; otherwise <c>"FALSE"</c>
        /// </returns>
        public static string ReadProductConnected(
            this DeviceInterfaceInfo interfaceInfo)
        {
            return interfaceInfo.ReadProperty("ProductConnected");
        }

        /// <summary>
        /// Reads the 'product identified' property from the device
        /// interface
        /// </summary>
        /// <param name="interfaceInfo">device interface info</param>
        /// <returns>
        /// <c>"TRUE"</c> if the device type is recognized by the
        /// FUSE service; otherwise<c>"FALSE"</c>
        /// </returns>
        public static string ReadProductIdentified(
            this DeviceInterfaceInfo interfaceInfo)
        {
            return interfaceInfo.ReadProperty("ProductIdentified");
        }

        /// <summary>
        /// Reads the 'device interface guid' property from the device
        /// interface
        /// </summary>
        /// <param name="interfaceInfo">device interface info</param>
        /// <returns>GUUID allocated by OS</returns>
        public static string ReadDeviceInterfaceGuid(
            this DeviceInterfaceInfo interfaceInfo)
        {
            return interfaceInfo.ReadProperty("DeviceInterfaceGuid");
        }
    }
}
