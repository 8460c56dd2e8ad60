namespace Nokia.CareSuite.Framework.Service
{
  /// <summary>
  /// The possible service states.
  /// </summary>
  public enum ServiceState
  {
    /// <summary>
    /// The service is stopped.
    /// </summary>
    /// <remarks>
    /// Service is stopped due o 
    /// <list type="bullet">
    /// <item><description>...intentional externally-initiated action;</description></item>
    /// <item><description>...not externally-initiated action.</description></item>
    /// </list> 
    /// </remarks>
    Stopped = 0,

    /// <summary>
    /// The service is being stopped.
    /// </summary>
    Stopping,

    /// <summary>
    /// The service has been started.
    /// </summary>
    Started,

    /// <summary>
    /// The service could not start or it has malfunctioned.
    /// </summary>
    Malfunction,
  }
}
