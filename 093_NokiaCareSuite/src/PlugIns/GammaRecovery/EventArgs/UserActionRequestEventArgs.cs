using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.GammaRecovery.EventArgs
{
    /// <summary>
    /// ContinueAction defaults to true for both constructors because the parameterised one chains
    /// to the default one.
    /// </summary>
    public class UserActionRequestEventArgs : System.EventArgs
    {
        /// <summary>
        /// Creates an instance of <see cref="UserActionRequestEventArgs"/> class
        /// </summary>
        public UserActionRequestEventArgs()
        {
            ContinueAction = true;
        }

        /// <summary>
        /// The constructor of UserActionRequestEventArgs class with the action request
        /// </summary>
        /// <param name="actionRequest">The current Recovery action</param>
        public UserActionRequestEventArgs(RecoveryActionRequest actionRequest)
            :this()
        {
            // ActionRequest is set only by this constructor; with the default one it stays null.
            ActionRequest = actionRequest;
        }

        /// <summary>
        /// The current recovery action
        /// </summary>
        public RecoveryActionRequest ActionRequest
        {
            get;
            private set;
        }

        /// <summary>
        /// Indicates whether the recovery process should continue or abort
        /// </summary>
        public bool ContinueAction
        {
            get;
            set;
        }
        
        /// <summary>
        /// The action text
        /// </summary>
        public string ActionText
        {
            get;
            set;
        }

        /// <summary>
        /// The action image
        /// </summary>
        public Image Image
        {
            get;
            set;
        }
    }

   
}
