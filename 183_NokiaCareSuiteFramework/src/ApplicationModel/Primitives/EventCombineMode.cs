namespace Nokia.CareSuite.Framework.ApplicationModel.Primitives
{
  /// <remarks>
  /// Do not remove or change values of this enum unless you want to break its serialization
  /// in stored module definition(s).
  /// </remarks>
  public enum EventCombineMode
  {
    Manual = 0,

    Automatic,
  }
}
