namespace Nokia.CareSuite.PlugIns.DataPackageSelection
{
    using System;
    using Nokia.CareSuite.PlugIns.DataPackageAccess;

    /// <summary>
    /// Contains the question that the data package selection asks the user, and the user's answer.
    /// </summary>
    public class InteractionEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InteractionEventArgs"/> class.
        /// </summary>
        /// <param name="request">The question asked.</param>
        /// <param name="response">The answer given when no handler answers.</param>
        public InteractionEventArgs(InteractionRequest request, InteractionResponse response)
        {
            this.Request = request;
            this.Response = response;
        }

        /// <summary>
        /// Gets the question asked.
        /// </summary>
        public InteractionRequest Request { get; private set; }

        /// <summary>
        /// Gets or sets the user's answer.
        /// </summary>
        public InteractionResponse Response { get; set; }
    }
}
