using System;
using Nokia.CareSuite.Framework.Service.ServiceManagement.EventTags;

namespace Nokia.CareSuite.Framework.Service.ServiceManagement.Interfaces
{
  public interface IServiceManager
  {
    /// <summary>
    /// Occurs when a service is added.
    /// </summary>
    event EventHandler<ServiceAddedEventArgs> ServiceAdded;

    /// <summary>
    /// Occurs when a service is removed.
    /// </summary>
    event EventHandler<ServiceRemovedEventArgs> ServiceRemoved;

    /// <summary>
    /// Occurs when a service state changed.
    /// </summary>
    event EventHandler<ServiceStateChangedEventArgs> ServiceStateChanged;

    /// <summary>
    /// Adds the service.
    /// </summary>
    /// <typeparam name="T">Service type.</typeparam>
    /// <param name="service">The service.</param>
    void AddService<T>(T service) where T : IService;

    /// <summary>
    /// Removes the service.
    /// </summary>
    IService RemoveService<T>() where T : IService;

    /// <summary>
    /// Starts the service of type T.
    /// </summary>
    /// <typeparam name="T">The service type implementing IService.</typeparam>
    void StartService<T>() where T : IService;

    /// <summary>
    /// Stops the services.
    /// </summary>
    void StopServices();
  }
}
