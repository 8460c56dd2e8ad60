namespace Nokia.CareSuite.PlugIns.PapiRecovery.EventArgs
{
    using System;

    /// <summary>
    /// Provides data for the recovery progress changed event.
    /// </summary>
    public class RecoveryProgressChangedEventArgs : EventArgs
    {
        public RecoveryProgressChangedEventArgs(int progressPercentage, string message, ProgressType progressType)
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
