/*
 * Event data of a change of the SirrahState: the state before and after the change.
 */
using System;

namespace Nokia.CareSuite.ProductAdaptation
{
    public class SirrahStateChangedEventArgs : EventArgs
    {
        private readonly SirrahState oldState;
        private readonly SirrahState newState;

        public SirrahStateChangedEventArgs(SirrahState oldState, SirrahState newState)
        {
            this.oldState = oldState;
            this.newState = newState;
        }

        public SirrahState NewState { get { return this.newState; } }

        public SirrahState OldState { get { return this.oldState; } }
    }
}
