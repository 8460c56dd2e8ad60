/*
 * Asks the user to act during recovery, with optional text and image; the constructor taking a
 * request chains to the default one, so ContinueAction starts true in both cases.
 */
using System;
using System.Drawing;

namespace Nokia.CareSuite.PlugIns.DeltaRecovery.EventArgs
{
    public class UserActionRequestEventArgs: System.EventArgs
    {

        public UserActionRequestEventArgs()
        {
            ContinueAction = true;
        }

        public UserActionRequestEventArgs(RecoveryActionRequest actionRequest)
            : this()
        {
            this.ActionRequest = actionRequest;
        }

        public RecoveryActionRequest ActionRequest { get; private set;}

        public bool ContinueAction { get; set; }

        public string ActionText { get; set; }

        public Image Image { get; set; }
    }
}
