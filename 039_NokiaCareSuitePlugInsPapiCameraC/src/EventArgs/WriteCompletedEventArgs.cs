/*
 * Reports how a write ended. The presenter shows the Error text only when WriteSucceeded is false,
 * and otherwise shows the default result.
 */
namespace Nokia.CareSuite.PlugIns.PapiCameraConfiguration.EventArgs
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
