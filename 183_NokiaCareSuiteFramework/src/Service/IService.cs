using System;

namespace Nokia.CareSuite.Framework.Service
{
  /// <summary>
  /// A base interface for defining a service.
  /// </summary>
  public interface IService
  {
    /// <summary>
    /// Occurs when the service state changes.
    /// </summary>
    event EventHandler<ServiceStateChangedEventArgs> ServiceStateChanged;

    /// <summary>
    /// Gets the current state of the service.
    /// </summary>
    ServiceState ServiceState { get; }

    /// <summary>
    /// Starts the service.
    /// </summary>
    void StartService();

    /// <summary>
    /// Stops the service.
    /// </summary>
    void StopService();
  }
}
