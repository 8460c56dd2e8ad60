namespace Nokia.CareSuite.ProductAdaptation
{
    using System;

    /// <summary>
    /// Provides information related to the state of <see cref="IPapi"/> components.
    /// </summary>
    public class PapiStateChangedEventArgs : EventArgs
    {
        private readonly PapiState oldState;
        private readonly PapiState newState;

        public PapiStateChangedEventArgs(PapiState oldState, PapiState newState)
        {
            this.oldState = oldState;
            this.newState = newState;
        }

        /// <summary>
        /// Gets the new state.
        /// </summary>
        public PapiState NewState { get { return this.newState; } }

        /// <summary>
        /// Gets the old state.
        /// </summary>
        public PapiState OldState { get { return this.oldState; } }
    }
}
