namespace Nokia.CareSuite.PlugIns.GammaTypeLabelPrint
{
    /// <summary>
    /// View states.
    /// </summary>
    public enum ViewState
    {
        /// <summary>
        /// Inactivated view.
        /// </summary>
        Inactivated,

        /// <summary>
        /// Blank view.
        /// </summary>
        Blank,

        /// <summary>
        /// Normal view.
        /// </summary>
        Normal,

        /// <summary>
        /// View with a warning.
        /// </summary>
        Warning,

        /// <summary>
        /// View with a warning and without properties.
        /// </summary>
        WarningWithoutProperties
    }
}
