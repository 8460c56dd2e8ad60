using System;
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.Generic.Primitives
{
    /// <summary>
    /// A cataog of interfaces matching a filter.
    /// </summary>
    public interface IDeviceInterfaceInfoCatalog
    {
        /// <summary>
        /// Event emitted when the device interface info has changed.
        /// </summary>
        event EventHandler<DeviceInterfaceInfoCatalogChangedEventArgs> Changed;

        /// <summary>
        /// Gets a collection of matching device interface info.
        /// </summary>
        /// <returns>Collection of device interface info or an empty collection.</returns>
        ReadOnlyCollection<DeviceInterfaceInfo> GetInterfaces();
    }
}
