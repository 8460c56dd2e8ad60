using System;
using System.Drawing;

namespace Nokia.CareSuite.PlugIns.SirrahRecovery.EventArgs
{
    /// <summary>
    /// Event arguments for the UserActionRequest event.
    /// </summary>
    public class UserActionRequestEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UserActionRequestEventArgs"/> class.
        /// </summary>
        public UserActionRequestEventArgs()
        {
            // Continuing is the default, so a handler that ignores the request does not halt the
            // recovery.
            ContinueAction = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserActionRequestEventArgs"/> class.
        /// </summary>
        /// <param name="actionRequest">The action request.</param>
        public UserActionRequestEventArgs(RecoveryActionRequest actionRequest) : this()
        {
            // This runs after the parameterless constructor, so ContinueAction is already true
            // here.
            ActionRequest = actionRequest;
        }

        /// <summary>
        /// Gets the requested user action.
        /// </summary>
        public RecoveryActionRequest ActionRequest { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the application should continue the recovery process.
        /// </summary>
        public bool ContinueAction { get; set; }

        /// <summary>
        /// Gets or sets the action text.
        /// </summary>
        /// <value>The action text.</value>
        public string ActionText { get; set; }

        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        /// <value>The image.</value>
        public Image Image { get; set; }
    }
}
