namespace Nokia.CareSuite.Framework.Model
{
  /// <summary>
  /// Contract providing access to a controller or presenter object
  /// </summary>
  public interface IControllable
  {
    /// <summary>
    /// Gets the controller.
    /// </summary>
    /// <value>The controller.</value>
    object Controller
    {
      get;
    }
  }
}
