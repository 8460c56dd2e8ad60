namespace Nokia.CareSuite.PlugIns.PelravikRepairDataAgent
{
  /// <summary>
  /// Justifications of the code analysis suppressions.
  /// </summary>
  internal static class Constants
  {
    /// <summary>
    /// Justification for catching general exceptions.
    /// </summary>
    internal const string DesignRule_Exceptions = "A failed read must not stop the repair data query; the error is logged.";
  }
}
