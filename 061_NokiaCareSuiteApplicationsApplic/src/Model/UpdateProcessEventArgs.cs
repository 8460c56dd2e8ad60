/*
 * Reports an application's update status, with an optional exception, for update process events;
 * all values are read-only after construction.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.Model
{
    using System;

    public class UpdateProcessEventArgs : EventArgs
    {
        public UpdateProcessEventArgs(int applicatonId, UpdateStatus status, Exception error = null)
        {
            this.applicationId = applicatonId;
            this.status = status;
            // Error stays null unless a failure is passed in.
            this.error = error;
        }
        
        public int ApplicationId { get { return this.applicationId; } }
        
        public UpdateStatus Status { get { return this.status; } }
        
        public Exception Error { get { return this.error; } }

        private readonly int applicationId;

        private readonly UpdateStatus status;

        private readonly Exception error;
    }
}
