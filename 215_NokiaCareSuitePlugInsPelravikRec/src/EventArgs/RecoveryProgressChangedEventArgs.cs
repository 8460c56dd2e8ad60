/*
 * Event data of the recovery's progress.
 */
namespace Nokia.CareSuite.PlugIns.PelravikRecovery.EventArgs
{
    public class RecoveryProgressChangedEventArgs : System.EventArgs
    {
        public RecoveryProgressChangedEventArgs(int progressPercentage, string message, ProgressType progressType)
        {
            this.ProgressPercentage = progressPercentage;
            this.Message = message;
            this.ProgressType = progressType;
        }

        public int ProgressPercentage { get; private set; }

        public string Message { get; private set; }

        public ProgressType ProgressType { get; private set; }
    }
}
