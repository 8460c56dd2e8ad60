namespace Nokia.CareSuite.ProductAdaptation
{
    using System;

    /// <summary>
    /// BraretixIsiStateChangedEventArgs class
    /// </summary>
    public class BraretixIsiStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Either state can be null. The first refresh has no prior state, and Dispose sets State
        /// to null.
        /// </summary>
        private readonly BraretixIsiState oldState;
        private readonly BraretixIsiState newState;

        /// <summary>
        /// Initializes a new instance of the <see cref="BraretixIsiStateChangedEventArgs"/> class.
        /// </summary>
        /// <param name="oldState">Old state of the connection.</param>
        /// <param name="newState">New state of the connection.</param>
        public BraretixIsiStateChangedEventArgs(BraretixIsiState oldState, BraretixIsiState newState)
        {
            // The ISI arguments are built from the same pair as the base arguments, so their
            // values match field for field.
            this.oldState = oldState;
            this.newState = newState;
        }

        /// <summary>
        /// Gets the new state of the connection.
        /// </summary>
        public BraretixIsiState NewState
        {
            get { return this.newState; }
        }

        /// <summary>
        /// Gets the old state of the connection.
        /// </summary>
        public BraretixIsiState OldState
        {
            get { return this.oldState; }
        }
    }
}
