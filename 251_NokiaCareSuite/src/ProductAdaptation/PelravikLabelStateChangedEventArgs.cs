using System;

namespace Nokia.CareSuite.ProductAdaptation
{
    /// <summary>
    /// Provides information related to the state of Pelravik for Label connection.
    /// </summary>
    public class PelravikLabelStateChangedEventArgs : EventArgs
    {
        private readonly PelravikLabelState oldState;
        private readonly PelravikLabelState newState;

        public PelravikLabelStateChangedEventArgs(PelravikLabelState oldState, PelravikLabelState newState)
            :base()
        {
            this.oldState = oldState;
            this.newState = newState;
        }

        /// <summary>
        /// Gets the new state of Pelravik for Label connection.
        /// </summary>
        public PelravikLabelState NewState { get { return newState; } }

        /// <summary>
        /// Gets the old state of Pelravik for Label connection.
        /// </summary>
        public PelravikLabelState OldState { get { return oldState; } }
    }
}
