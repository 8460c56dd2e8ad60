/*
 * Event payload for a write's outcome: a success flag and error text, both set only by the
 * constructor and read-only afterwards.
 */
namespace Nokia.CareSuite.PlugIns.DracoCameraConfiguration.EventArgs
{
    public sealed class WriteCompletedEventArgs : System.EventArgs
    {
        public WriteCompletedEventArgs(bool writeSucceeded, string errorText)
        {
            WriteSucceeded = writeSucceeded;
            Error = errorText;
        }

        public bool WriteSucceeded { get; private set; }

        public string Error { get; private set; }
    }
}
