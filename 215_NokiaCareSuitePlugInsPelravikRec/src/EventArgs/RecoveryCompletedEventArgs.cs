/*
 * Event data of the recovery's end: the error it ended with, none when it succeeded.
 */
namespace Nokia.CareSuite.PlugIns.PelravikRecovery.EventArgs
{
    public class RecoveryCompletedEventArgs : System.EventArgs
    {
        public System.Exception Error { get; set; }
    }
}
