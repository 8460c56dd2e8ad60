namespace Nokia.Pelravik.Label.Label
{
    /// <summary>
    /// Defines a data structure containing log data.
    /// </summary>
    public class LogFileContent
    {
        /// <summary>
        /// Gets the data.
        /// </summary>
        public string LogData { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether the end of the file has been already reached.
        /// </summary>
        public bool EndOfFile { get; internal set; }
    }
}
