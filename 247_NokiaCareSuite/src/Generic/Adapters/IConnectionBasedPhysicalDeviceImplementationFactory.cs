using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.Generic.Primitives;

namespace Nokia.CareSuite.Generic.Adapters
{
    /// <summary>
    /// Provides factory methods for product family specific implementations of the physical device abstraction.
    /// </summary>
    /// <remarks>
    /// Each product architecture must have a matching IPhysicalDeviceImplementationFactory that knows how to create
    /// a product-specific implementation of the physical device abstraction for that product.
    /// </remarks>
    public interface IConnectionBasedPhysicalDeviceImplementationFactory
    {
        /// <summary>
        /// Creates a physical device instance for a physical device described by the connection object.
        /// </summary>
        IPhysicalDevice Create(IConnection connection);

        /// <summary>
        /// Can a physical device instance be created, from the specified connection?
        /// </summary>
        /// <param name="connection">Any IConnection object that comes from the connectivity utility.</param>
        /// <returns>true if this connection object can be used to create a physical device instance, false otherwise.</returns>
        bool CanCreate(IConnection connection);
    }
}
