namespace Nokia.CareSuite.PlugIns.WezenRecovery.EventArgs
{
    using System;

    /// <summary>
    /// Provides data for an operation completed event.
    /// </summary>
    public class RecoveryCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the last exception.
        /// </summary>
        /// <value>The last exception.</value>
        public Exception Error { get; set; }
    }
}
