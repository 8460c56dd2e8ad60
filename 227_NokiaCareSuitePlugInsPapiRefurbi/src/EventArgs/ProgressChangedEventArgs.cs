namespace Nokia.CareSuite.PlugIns.PapiRefurbish.EventArgs
{
    using System;

    /// <summary>
    /// Provides data for the refurbish progress changed event.
    /// </summary>
    internal sealed class ProgressChangedEventArgs : EventArgs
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
