/*
 * Event data of a finished recovery; Error is null on success.
 */
using System;

namespace Nokia.CareSuite.PlugIns.GammaRecovery.EventArgs
{
    public class RecoveryCompletedEventArgs : System.EventArgs
    {
        public Exception Error { get; set; }
    }
}
