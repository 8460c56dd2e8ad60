namespace Nokia.CareSuite.PlugIns.PapiSoftwareReset.EventArgs
{
    /// <summary>
    /// Provides data for the software reset progress changed event.
    /// </summary>
    internal sealed class ProgressChangedEventArgs : System.EventArgs
    {
        public ProgressChangedEventArgs(int progressPercentage, string message, ProgressType progressType)
        {
            ProgressPercentage = progressPercentage;
            Message = message;
            ProgressType = progressType;
        }

        public int ProgressPercentage { get; private set; }

        public string Message { get; private set; }

        public ProgressType ProgressType { get; private set; }
    }
}
