namespace Nokia.CareSuite.PlugIns.PapiRecovery.EventArgs
{
    using System;

    /// <summary>
    /// Provides data for the recovery completed event: the error that ended it, if any.
    /// </summary>
    public class RecoveryCompletedEventArgs : EventArgs
    {
        public Exception Error { get; set; }
    }
}
