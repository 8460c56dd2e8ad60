namespace Nokia.RD.PlugIn.Attributes
{
    /// <summary>
    /// Tells when the plug-in manager creates the instance of a plug-in.
    /// </summary>
    public enum PlugInCreationMode
    {
        /// <summary>
        /// The instance is created the first time it is asked for.
        /// </summary>
        OnDemand,

        /// <summary>
        /// The instance is created when the application loads.
        /// </summary>
        OnApplicationLoad
    }
}
