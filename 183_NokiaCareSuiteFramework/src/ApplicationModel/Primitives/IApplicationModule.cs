namespace Nokia.CareSuite.Framework.ApplicationModel.Primitives
{
  /// <summary>
  /// Represents a module of an application.
  /// </summary>
  public interface IApplicationModule
  {
    /// <summary>
    /// Initializes the module for the given application.
    /// </summary>
    /// <param name="application">The application the module belongs to.</param>
    void Initialize(Application application);
  }
}
