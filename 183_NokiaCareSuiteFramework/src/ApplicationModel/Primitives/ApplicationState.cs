namespace Nokia.CareSuite.Framework.ApplicationModel.Primitives
{
  /// <summary>
  /// The possible application states.
  /// </summary>
  public enum ApplicationState
  {
    /// <summary>
    /// The state of the application is not defined yet.
    /// </summary>
    Undefined = 0,

    /// <summary>
    /// The application is starting.
    /// </summary>
    Starting = 1,

    /// <summary>
    /// The application is running.
    /// </summary>
    Running = 2,

    /// <summary>
    /// The application has finished.
    /// </summary>
    Finished = 3,

    /// <summary>
    /// The application has faulted.
    /// </summary>
    Faulted = 4,
  }
}
