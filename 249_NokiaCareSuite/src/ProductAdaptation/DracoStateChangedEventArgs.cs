/*
 * Carries the previous and new DracoState of one change to IDraco.StateChanged handlers; both are
 * set once in the constructor and only readable afterwards.
 */
using System;

namespace Nokia.CareSuite.ProductAdaptation
{
    public class DracoStateChangedEventArgs : EventArgs
    {
        public DracoStateChangedEventArgs(DracoState oldState, DracoState newState)
        {
            this.oldState = oldState;
            this.newState = newState;
        }

        /// <summary>
        /// Readonly, so no handler can alter the states that later handlers see.
        /// </summary>
        private readonly DracoState oldState;
        private readonly DracoState newState;

        public DracoState NewState { get { return this.newState; } }
        public DracoState OldState { get { return this.oldState; } }
    }
}
