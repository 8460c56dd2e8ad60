/*
 * Carries one progress report, a status text and a percentage, both fixed at construction. The
 * download class raises these and also rescales the ones Firehose sends it.
 */
namespace Nokia.Delta.Lyra.EmergencyDownload
{
    using System;

    public class EmergencyDownloadProgressEventArgs : EventArgs
    {
        public EmergencyDownloadProgressEventArgs(string status, int percentage)
        {
            StatusText = status;
            ProgressPercentage = percentage;
        }

        public string StatusText { get; private set; }

        public int ProgressPercentage { get; private set; }
    }
}
