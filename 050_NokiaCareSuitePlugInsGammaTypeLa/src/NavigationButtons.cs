namespace Nokia.CareSuite.PlugIns.GammaTypeLabelPrint
{
    /// <summary>
    /// Navigation buttons.
    /// </summary>
    public enum NavigationButtons
    {
        /// <summary>
        /// Previous Type Label Factory.
        /// </summary>
        Previous,

        /// <summary>
        /// Next Type Label Factory.
        /// </summary>
        Next
    }
}
