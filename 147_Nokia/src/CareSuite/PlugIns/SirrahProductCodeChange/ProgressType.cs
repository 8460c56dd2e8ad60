namespace Nokia.CareSuite.PlugIns.SirrahProductCodeChange
{    
    /// <summary>
    /// The indicator which marks the current type of the flash operation taking place.
    /// </summary>
    public enum ProgressType
    {
        /// <summary>
        /// Normal flash operation.
        /// </summary>
        Normal,

        /// <summary>
        /// Flash operation completed with an error.
        /// </summary>
        Faulted,

        /// <summary>
        /// Flash operation completed successfully.
        /// </summary>
        Completed        
    }
}
