namespace Nokia.CareSuite.ProductAdaptation
{
    using System;

    /// <summary>
    /// BraretixStateChangedEventArgs class
    /// </summary>
    public class BraretixStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// OldState is null on the very first change notification.
        /// </summary>
        private readonly BraretixState oldState;
        private readonly BraretixState newState;

        /// <summary>
        /// Initializes a new instance of the <see cref="BraretixStateChangedEventArgs"/> class.
        /// </summary>
        /// <param name="oldState">Old state of the connection.</param>
        /// <param name="newState">New state of the connection.</param>
        public BraretixStateChangedEventArgs(BraretixState oldState, BraretixState newState)
        {
            // These are references to the component's snapshots, which are immutable, so sharing
            // them is harmless.
            this.oldState = oldState;
            this.newState = newState;
        }

        /// <summary>
        /// Gets the new state of the connection.
        /// </summary>
        public BraretixState NewState
        {
            get { return this.newState; }
        }

        /// <summary>
        /// Gets the old state of the connection.
        /// </summary>
        public BraretixState OldState
        {
            get { return this.oldState; }
        }
    }
}
