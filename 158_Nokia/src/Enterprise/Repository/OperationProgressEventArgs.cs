/*
 * Carries a progress percentage and an opaque caller state object to event handlers, along with a
 * Cancel flag that handlers can set.
 */
using System;

namespace Nokia.Enterprise.Repository
{
    public class OperationProgressEventArgs : EventArgs
    {
        private int progressPercentage;
        private bool cancel;
        private object userState;

        /// <summary>
        /// Internal, so only code in this assembly can raise these events; Cancel always starts
        /// false.
        /// </summary>
        internal OperationProgressEventArgs(int progressPercentage, object userState)
        {
            this.progressPercentage = progressPercentage;
            this.cancel = false;
            this.userState = userState;
        }

        public object UserState
        {
            get { return userState; }
        }

        public int ProgressPercentage
        {
            get { return progressPercentage; }
        }

        /// <summary>
        /// The only mutable member.
        /// </summary>
        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }
    }
}
