namespace Nokia.RD.PlugIn.Attributes
{
    /// <summary>
    /// Tells whether a plug-in shows a user interface.
    /// </summary>
    public enum PlugInVisualStyle
    {
        /// <summary>
        /// The plug-in has a user interface.
        /// </summary>
        Visual,

        /// <summary>
        /// The plug-in has no user interface.
        /// </summary>
        NonVisual
    }
}
