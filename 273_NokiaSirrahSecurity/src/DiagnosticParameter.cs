namespace Nokia.Sirrah.Security
{
    /// <summary>
    /// Diagnostics parameter for the security system.
    /// </summary>
    public enum DiagnosticParameter
    {
        /// <summary>
        /// All subparameters related to the SIMLock
        /// </summary>
        SimlockGetAll,

        /// <summary>
        /// SIMLock version information
        /// </summary>
        SimlockGetVersionInfo,

        /// <summary>
        /// SIMLock status
        /// </summary>
        SimlockGetStatus,

        /// <summary>
        /// SIMLock details
        /// </summary>
        SimlockGetDetails
    }
}
