using System;

namespace Nokia.CareSuite.Generic.Primitives
{
    /// <summary>
    /// Interface for classes implementing internal endpoint factories.
    /// </summary>
    public interface IDeviceEndpointInternalFactory<T>
    {
        /// <summary>
        /// Creates an endpoint of type T for the given device interface.
        /// </summary>
        /// <param name="deviceInterfaceInfo">Device interface info uniquely describing the device interface</param>
        /// <param name="endpoint">The result endpoint of type T</param>
        /// <returns>An IDisposable instance for releasing the endpoint</returns>
        IDisposable Create(DeviceInterfaceInfo deviceInterfaceInfo, out T endpoint);
    }
}
