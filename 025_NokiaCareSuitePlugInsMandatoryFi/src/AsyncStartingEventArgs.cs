/*
 * Event arguments that hold a caller-supplied state object, set once in the constructor and read
 * back unchanged through UserState.
 */
using System;

namespace Nokia.CareSuite.PlugIns.MandatoryFileUpdater
{
    public class AsyncStartingEventArgs : EventArgs
    {
        readonly object userState;

        public AsyncStartingEventArgs(object userState)
        {
            this.userState = userState;
        }

        public object UserState
        {
            get { return this.userState; }
        }
    }
}
