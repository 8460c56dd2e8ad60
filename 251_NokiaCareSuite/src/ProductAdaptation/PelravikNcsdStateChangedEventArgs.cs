using System;

namespace Nokia.CareSuite.ProductAdaptation
{
    /// <summary>
    /// Provides information related to the state of Pelravik for NCSD connection.
    /// </summary>
    public class PelravikNcsdStateChangedEventArgs : EventArgs
    {
        private readonly PelravikNcsdState oldState;
        private readonly PelravikNcsdState newState;

        public PelravikNcsdStateChangedEventArgs(PelravikNcsdState oldState, PelravikNcsdState newState)
            :base()
        {
            this.oldState = oldState;
            this.newState = newState;
        }

        /// <summary>
        /// Gets the new state of Pelravik for NCSD connection.
        /// </summary>
        public PelravikNcsdState NewState { get { return newState; } }

        /// <summary>
        /// Gets the old state of Pelravik for NCSD connection.
        /// </summary>
        public PelravikNcsdState OldState { get { return oldState; } }
    }
}
