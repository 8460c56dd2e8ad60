/*
 * Event data of a request to the user during the recovery: its kind, or its own text and image,
 * and whether the user lets the recovery go on.
 */
namespace Nokia.CareSuite.PlugIns.PelravikRecovery.EventArgs
{
    using System.Drawing;

    public class UserActionRequestEventArgs : System.EventArgs
    {
        public UserActionRequestEventArgs()
        {
            this.ContinueAction = true;
        }

        public UserActionRequestEventArgs(RecoveryActionRequest actionRequest)
            : this()
        {
            this.ActionRequest = actionRequest;
        }

        public RecoveryActionRequest ActionRequest { get; private set; }

        public bool ContinueAction { get; set; }

        public string ActionText { get; set; }

        public Image Image { get; set; }
    }
}
