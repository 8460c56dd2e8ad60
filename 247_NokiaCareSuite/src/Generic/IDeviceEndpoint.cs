using System;
using Nokia.CareSuite.Generic.Primitives;

namespace Nokia.CareSuite.Generic
{
    /// <summary>
    /// Represents the device endpoint of type T
    /// for the selected physical device.
    /// </summary>
    public interface IDeviceEndpoint<T>
    {
        /// <summary>
        /// Event emitted when the physical device or the underlying
        /// device interface has changed.
        /// </summary>
        event EventHandler<DeviceEndpointEventArgs<T>> Changed;

        /// <summary>
        /// Gets a value indicating whether the device interface
        /// has been identified and the endpoint can be obtained.
        /// </summary>
        bool IsEndpointReady { get; }

        /// <summary>
        /// Gets device interface info representing endpoint of type T.
        /// </summary>
        /// <returns>A DeviceInterfaceInfo or null if device interface is not available.</returns>
        DeviceInterfaceInfo GetDeviceInterfaceInfo();

        /// <summary>
        /// Gets the device endpoint.
        /// </summary>
        /// <returns>An endpoint of type T or default(T) if the device is not available.</returns>
        T GetEndpoint();
    }
}
