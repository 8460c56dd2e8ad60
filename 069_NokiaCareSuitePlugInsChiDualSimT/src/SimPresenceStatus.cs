namespace Nokia.CareSuite.PlugIns.ChiDualSimTest {
    /// <summary>
    /// SIM Presence status.
    /// </summary>
    public enum SimPresenceStatus {
        /// <summary>
        /// SIM present
        /// </summary>
        SimPresent = 0,

        /// <summary>
        /// SIM not present.
        /// </summary>
        SimNotFound = 1,

        /// <summary>
        /// Not executed
        /// </summary>
        NotExecuted,
    };
}
