using System;

namespace Nokia.CareSuite.Generic.Primitives
{
    /// <summary>
    /// Abstraction for physical device context.
    /// </summary>
    public interface IPhysicalDeviceContext
    {
		/// <summary>
		/// Event emitted when the physical device has changed.
		/// </summary>
		event EventHandler<PhysicalDeviceEventArgs> PhysicalDeviceChanged;
		
/// <summary>
        /// Gets the current physical device.
        /// </summary>
        IPhysicalDevice PhysicalDevice { get; }
    }
}
