namespace Nokia.CareSuite.PlugIns.ChiSimTest
{
    /// <summary>
    /// Status of SIM test.
    /// </summary>
    public enum SimTestStatus
    {
        /// <summary>
        /// SIM test has succeeded.
        /// </summary>
        SimTestSucceeded,

        /// <summary>
        /// SIM test has failed.
        /// </summary>
        SimTestFailed,

        /// <summary>
        /// SIM test not executed.
        /// </summary>
        NotExecuted
    }
}
