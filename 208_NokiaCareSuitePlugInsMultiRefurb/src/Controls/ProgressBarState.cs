namespace Nokia.CareSuite.PlugIns.MultiRefurbish.Controls 
{
    /// <summary>
    /// State of <see cref="ProgressBar"/>
    /// </summary>
    public enum ProgressBarState
    {
        /// <summary>
        /// Normal mode in which the progress bar does not wear a different color.
        /// </summary>
        Normal,

        /// <summary>
        /// Faulted mode is when progress bar shows up with Red color.
        /// </summary>
        Faulted,

        /// <summary>
        /// Completed mode is when progress bar shows up with Green color.
        /// </summary>
        Completed
    }
}
