/*
 * Reports a failed installation of an application update: either the exception that stopped it
 * or the installer's error code with the message found for it.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.UpdateService
{
    using System;

    public class InstallationFailedEventArgs : EventArgs
    {
        public InstallationFailedEventArgs(int applicationId, Exception error)
        {
            this.ApplicationId = applicationId;
            this.Error = error;
            this.Message = error == null ? string.Empty : error.Message;
        }

        public InstallationFailedEventArgs(int applicationId, int errorCode, string message)
        {
            this.ApplicationId = applicationId;
            this.ErrorCode = errorCode;
            this.Message = message ?? string.Empty;
        }

        public int ApplicationId { get; private set; }

        public int ErrorCode { get; private set; }

        public string Message { get; private set; }

        public Exception Error { get; private set; }
    }
}
