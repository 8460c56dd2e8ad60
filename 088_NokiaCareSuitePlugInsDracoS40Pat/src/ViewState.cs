namespace Nokia.CareSuite.PlugIns.DracoS40PatternTest
{
    /// <summary>
    /// Contains view state types
    /// </summary>
    public enum ViewState
    {
        /// <summary>
        /// Inactivated state.
        /// </summary>
        Inactivated,

        /// <summary>
        /// Normal state.
        /// </summary>
        Normal,

        /// <summary>
        /// Warning state.
        /// </summary>
        Warning,

        /// <summary>
        /// Warning without properties
        /// </summary>
        WarningWithoutProperties
    }
}
