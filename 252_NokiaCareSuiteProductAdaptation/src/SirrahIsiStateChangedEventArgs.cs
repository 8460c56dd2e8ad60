/*
 * Event data of a change of the SirrahIsiState: the state before and after the change.
 */
using System;

namespace Nokia.CareSuite.ProductAdaptation
{
    public class SirrahIsiStateChangedEventArgs : EventArgs
    {
        private readonly SirrahIsiState oldState;
        private readonly SirrahIsiState newState;

        public SirrahIsiStateChangedEventArgs(SirrahIsiState oldState, SirrahIsiState newState)
        {
            this.oldState = oldState;
            this.newState = newState;
        }

        public SirrahIsiState NewState { get { return this.newState; } }

        public SirrahIsiState OldState { get { return this.oldState; } }
    }
}
