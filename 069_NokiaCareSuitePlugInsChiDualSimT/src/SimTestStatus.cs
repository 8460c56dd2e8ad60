namespace Nokia.CareSuite.PlugIns.ChiDualSimTest {
    /// <summary>
    /// SIM Test status.
    /// </summary>
    public enum SimTestStatus {
        /// <summary>
        /// SIM Test succeed, with this mean test content can be decoded by the phone using the current SIM card
        /// </summary>
        SimTestSucceeded = 0,

        /// <summary>
        /// SIM Test Failed, with this mean the current SIM card is not supported.
        /// </summary>
        SimTestFailed = 1,

        /// <summary>
        /// Not executed
        /// </summary>
        NotExecuted = 2,
    };
}
