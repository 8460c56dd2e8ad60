using System;

namespace Nokia.Enterprise.Repository
{
    public class OperationProgressEventArgs : EventArgs
    {
        private int progressPercentage;
        private bool cancel;

        internal OperationProgressEventArgs(int progressPercentage, object userState)
        {
            this.progressPercentage = progressPercentage;
            this.cancel = false;
        }

        public int ProgressPercentage
        {
            get { return progressPercentage; }
        }

        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }
    }
}
