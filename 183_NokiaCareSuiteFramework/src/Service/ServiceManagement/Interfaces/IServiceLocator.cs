namespace Nokia.CareSuite.Framework.Service.ServiceManagement.Interfaces
{
  /// <summary>
  /// wrapper for the ServiceManager class
  /// that only exposes methods for retrieving existing services.
  /// </summary>
  /// <remarks>
  /// This allows a cleaner separion between code that adds services and code that retrieves them, as there are
  /// situations where code which needs to access services shouldn't have permission to add new ones.
  /// </remarks>
  public interface IServiceLocator
  {
    /// <summary>
    /// Gets the service.
    /// </summary>
    /// <typeparam name="T">The service type.</typeparam>
    /// <returns>The service attached to the service entry with the matching type.</returns>
    T GetService<T>() where T : IService;
  }
}
