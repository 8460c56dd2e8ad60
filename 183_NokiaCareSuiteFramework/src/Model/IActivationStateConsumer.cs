namespace Nokia.CareSuite.Framework.Model
{
  /// <summary>
  /// Allows setting the Activation State
  /// </summary>
  public interface IActivationStateConsumer
  {
    /// <summary>
    /// Sets the state.
    /// </summary>
    /// <param name="state">The state.</param>
    void SetActivationState(ActivationState state);
  }
}
