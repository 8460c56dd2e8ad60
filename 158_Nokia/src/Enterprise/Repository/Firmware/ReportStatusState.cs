/*
 * Holds the state of one asynchronous report-status call. The repository, user callback and user
 * state object go to the base state, and the arguments are kept exactly as they were passed in.
 */
using System;
using Nokia.Enterprise.Repository;

namespace Nokia.Enterprise.Repository.Firmware
{
    class ReportStatusState : RepositoryState
    {
        private ReportStatusArgs reportStatusArgs;
        private int status;

        public ReportStatusState(
            FirmwareRepository repository,
            ReportStatusArgs reportStatusArgs, 
            AsyncCallback userCallback, 
            object userStateObject
            ) : base(repository, userCallback, userStateObject)
        {
            this.reportStatusArgs = reportStatusArgs;
        }

        public ReportStatusArgs ReportStatusArgs
        {
            get { return reportStatusArgs; }
        }

        public int Status
        {
            get { return status; }
            // Status stays 0 until a caller sets it, because the constructor never assigns it.
            set { status = value; }
        }
    }
}
