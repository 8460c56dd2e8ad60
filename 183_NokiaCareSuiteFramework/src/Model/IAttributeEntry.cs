namespace Nokia.CareSuite.Framework.Model
{
  /// <summary>
  /// IAttributeEntry interface enables customizing the contents of an object that will be delivered to the ServicingAttributeEntry
  /// </summary>
  public interface IAttributeEntry
  {
    object Key
    {
      get;
    }
    string Text
    {
      get;
    }
  }
}
