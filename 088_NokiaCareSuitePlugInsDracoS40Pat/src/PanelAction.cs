namespace Nokia.CareSuite.PlugIns.DracoS40PatternTest
{
    /// <summary>
    /// Types of panel actions
    /// </summary>
    internal enum PanelAction
    {
        /// <summary>
        /// Start panel
        /// </summary>
        Start = 1, 
        
        /// <summary>
        /// Stop panel
        /// </summary>
        Stop = 2, 
        
        /// <summary>
        /// Set display
        /// </summary>
        DisplaySet = 3
    }
}
