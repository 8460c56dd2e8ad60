using System.Diagnostics.CodeAnalysis;


namespace Nokia.CareSuite.PlugIns.ChiSimTest
{
    /// <summary>
    /// Sim presence status.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1714:FlagsEnumsShouldHavePluralNames", Justification = "Doesn't make sense to add 's' at the end since is not flag enum.")]
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "Doesn't make sense to add 's' at the end since is not flag enum.")]
    public enum SimPresenceStatus
    {
        /// <summary>
        /// SIM present.
        /// </summary>
        SimPresent,

        /// <summary>
        /// SIM missing.
        /// </summary>
        SimNotFound,

        /// <summary>
        /// SIM presence check not executed.
        /// </summary>
        NotExecuted
    }
}
