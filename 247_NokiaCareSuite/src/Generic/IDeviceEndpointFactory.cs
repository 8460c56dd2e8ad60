using System;
using Nokia.CareSuite.Generic.Primitives;

namespace Nokia.CareSuite.Generic
{
    /// <summary>
    /// Manages the life-cycle of a device endpoint of type T.
    /// </summary>
    public interface IDeviceEndpointFactory<T>
    {
        /// <summary>
        /// Event emitted when the physical device has changed.
        /// </summary>
        event EventHandler<DeviceEndpointFactoryEventArgs> Changed;

        /// <summary>
        /// Gets a value indicating whether a device endpoint can be created
        /// from the current device interface info.
        /// </summary>
        bool CanCreate { get; }

        /// <summary>
        /// Gets device interface info representing endpoint of type T.
        /// </summary>
        /// <returns>A DeviceInterfaceInfo or null if device interface is not available.</returns>
        DeviceInterfaceInfo GetDeviceInterfaceInfo();

        /// <summary>
        /// Creates a device endpoint of type T from current device interface.
        /// Disposing the returned object will release the underlying endpoint.
        /// </summary>
        /// <returns>A disposable object holding an endpoint of type T, or null.</returns>
        IDisposable Create(out T endpoint);
    }
}
