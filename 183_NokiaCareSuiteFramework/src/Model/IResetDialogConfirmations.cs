namespace Nokia.CareSuite.Framework.Model
{
  /// <summary>
  /// IResetDialogConfirmations interface provides a common method to display reset dialog warnings for the user
  /// </summary>
  public interface IResetDialogConfirmations
  {
    /// <summary>
    /// Executes the reset dialog warning question.
    /// </summary>
    void Execute();
  }
}
