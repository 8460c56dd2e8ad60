using System;

namespace Nokia.CareSuite.PlugIns.SirrahRefurbish
{
    /// <summary>
    /// Event arguments for the RefurbishActionRequest event.
    /// </summary>
    internal sealed class RefurbishActionRequestEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RefurbishActionRequestEventArgs"/> class.
        /// </summary>
        /// <param name="actionRequest">The action request.</param>
        public RefurbishActionRequestEventArgs(RefurbishActionRequest actionRequest)
        {
            // Each request starts out allowed; a handler must set ContinueAction to false to stop
            // the action.
            ActionRequest = actionRequest;
            // Handlers that leave the flag alone let the action go on.
            ContinueAction = true;
        }

        /// <summary>
        /// Gets the requested action.
        /// </summary>
        public RefurbishActionRequest ActionRequest { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether [continue action] is allowed to continue.
        /// </summary>
        public bool ContinueAction { get; set; }
    }
}
