namespace Nokia.CareSuite.Framework.Model
{
  /// <summary>
  /// Defines whether Activation State is active or not.
  /// </summary>
  public enum ActivationState
  {
    /// <summary>
    /// activation state is active
    /// </summary>
    Active = 0,
    /// <summary>
    /// activation state it not active
    /// </summary>
    Inactive = 1,
  }
}
