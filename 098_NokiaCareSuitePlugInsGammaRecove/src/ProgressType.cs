namespace Nokia.CareSuite.PlugIns.GammaRecovery
{
    /// <summary>
    /// Specifies type of progress.
    /// </summary>
    public enum ProgressType
    {
        /// <summary>
        /// Indicates normal operation execution.
        /// </summary>
        Normal,

        /// <summary>
        /// Indicates a faulted operation.
        /// </summary>
        Faulted,

        /// <summary>
        /// Indicates operation completion.
        /// </summary>
        Completed
    }
}
