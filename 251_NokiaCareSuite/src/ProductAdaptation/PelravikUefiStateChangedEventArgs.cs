using System;

namespace Nokia.CareSuite.ProductAdaptation
{
    /// <summary>
    /// Provides information related to the state of Pelravik for UEFI connection.
    /// </summary>
    public class PelravikUefiStateChangedEventArgs : EventArgs
    {
        private readonly PelravikUefiState oldState;
        private readonly PelravikUefiState newState;

        public PelravikUefiStateChangedEventArgs(PelravikUefiState oldState, PelravikUefiState newState)
            :base()
        {
            this.oldState = oldState;
            this.newState = newState;
        }

        /// <summary>
        /// Gets the new state of Pelravik for UEFI connection.
        /// </summary>
        public PelravikUefiState NewState { get { return newState; } }

        /// <summary>
        /// Gets the old state of Pelravik for UEFI connection.
        /// </summary>
        public PelravikUefiState OldState { get { return oldState; } }
    }
}
