namespace Nokia.CareSuite.Generic.Primitives
{
    /// <summary>
    /// Filters an interface based on given definitions.
    /// </summary>
    public interface IDeviceEndpointFilter
    {
        /// <summary>
        /// Returns true if the given DeviceInterfaceInfo matches the current filter implementation.
        /// </summary>
        /// <param name="deviceInterfaceInfo">Device interface info object.</param>
        /// <returns>True if the given interface is filtered, false otherwise.</returns>
        bool Match(DeviceInterfaceInfo deviceInterfaceInfo);
    }
}
