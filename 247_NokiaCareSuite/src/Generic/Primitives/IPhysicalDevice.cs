using System.Collections.ObjectModel;

namespace Nokia.CareSuite.Generic.Primitives
{
    public interface IPhysicalDevice
    {
        /// <summary>
        /// Gets a collection of supported interfaces.
        /// </summary>
        ReadOnlyCollection<DeviceInterfaceInfo> GetInterfaces();
    }
}
