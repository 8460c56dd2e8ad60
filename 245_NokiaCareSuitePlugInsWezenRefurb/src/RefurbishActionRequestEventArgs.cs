namespace Nokia.CareSuite.PlugIns.WezenRefurbish
{
    using System;

    /// <summary>
    /// Event argument class for Request Action event from plugin.
    /// </summary>
    internal sealed class RefurbishActionRequestEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RefurbishActionRequestEventArgs"/> class.
        /// </summary>
        /// <param name="actionRequest">RefurbishActionRequest data.</param>
        public RefurbishActionRequestEventArgs(RefurbishActionRequest actionRequest)
        {
            ActionRequest = actionRequest;
        }

        /// <summary>
        /// Gets Actionrequest.
        /// </summary>
        public RefurbishActionRequest ActionRequest { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether to continue action or not.
        /// </summary>
        public bool ContinueAction { get; set; }
    }
}
