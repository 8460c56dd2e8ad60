using System;
using System.Drawing;

namespace Nokia.CareSuite.PlugIns.DeltaRecovery.EventArgs
{
    /// <summary>
    /// Class that holds arguments of event where user is asked about proceeding of action (uninterruptable state entry etc.).
    /// </summary>
    public class UserActionRequestEventArgs:System.EventArgs
    {
        /// <summary>
        /// Initializes new instance of <see cref="UserActionRequestEventArgs"/>.
        /// </summary>
        public UserActionRequestEventArgs()
        {
            // Defaults to continuing, so the action proceeds unless a handler clears the flag.
            ContinueAction=true;
        }

        /// <summary>
        /// Initializes new instance of <see cref="UserActionRequestEventArgs"/>.
        /// </summary>
        /// <param name="actionRequest">Request for user.</param>
        public UserActionRequestEventArgs(RecoveryActionRequest actionRequest)
            : this()
        {
            ActionRequest=actionRequest;
        }

        /// <summary>
        /// Request for user.
        /// </summary>
        public RecoveryActionRequest ActionRequest
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets if action/process have to continue (or skip).
        /// </summary>
        public bool ContinueAction
        {
            get;
            set;
        }

        /// <summary>
        /// Optional text and image for the prompt; both are null unless set.
        /// </summary>
        public string ActionText
        {
            get;
            set;
        }

        public Image Image
        {
            get;
            set;
        }
    }
}
