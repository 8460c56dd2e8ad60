namespace Nokia.CareSuite.MultiTools.Sirrah
{
    /// <summary>
    ///This interface encapsulates refurbish logger settings. 
    /// </summary>
    public interface ISirrahRefurbishLogPreferences
    {
        /// <summary>
        /// Gets a path where ATT logs should be stored. 
        /// </summary>
        string AttLogPath { get; }

        /// <summary>
        /// Gets a value indicating whether logs are enabled. 
        /// </summary>
        bool LogEnabled { get; }

        /// <summary>
        /// Gets a path where logs should be stored. 
        /// </summary>
        string LogPath { get; }

        /// <summary>
        /// Gets a log format.  
        /// </summary>
        string LogFormat { get; }

        /// <summary>
        /// Returns true if refurbish log in short format is selected. 
        /// </summary>
        /// <returns>true if log is in short format</returns>
        bool IsAttLogFormatSelected();
    }
}
