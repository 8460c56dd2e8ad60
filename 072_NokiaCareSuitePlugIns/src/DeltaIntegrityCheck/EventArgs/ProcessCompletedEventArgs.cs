/*
 * Carries the outcome of a finished check: Status is true or false from the device reply, or null
 * when no result was read, while Canceled and Exception tell how the check ended.
 */
using System;

namespace Nokia.CareSuite.PlugIns.DeltaIntegrityCheck.EventArgs
{
    internal sealed class ProcessCompletedEventArgs : System.EventArgs
    {
        public ProcessCompletedEventArgs(bool? status, bool canceled, System.Exception exception, object userObject)
        {
            Status = status;
            Exception = exception;
            UserObject = userObject;
            Canceled = canceled;
        }

        public bool Canceled { get; private set; }

        public object UserObject { get; private set; }

        public System.Exception Exception { get; private set; }

        public bool? Status { get; private set; }

    }
}
