/*
 * Carries one progress report: the application, the percentage, whether the install is finished, a
 * message and its severity. The shorter constructors supply an empty message and the Info type.
 * Every message passes through TrimMessage before it is stored.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.UpdateService
{
    using System;

    public class InstallationProgressEventArgs : EventArgs
    {
        public InstallationProgressEventArgs(int applicationId, string applicationKey, int progressPercentage, bool finished)
            : this(applicationId, applicationKey, progressPercentage, finished, string.Empty, InstallationProgressType.Info)
        {
        }

        public InstallationProgressEventArgs(int applicationId, string applicationKey, int progressPercentage, bool finished, string message)
            : this(applicationId, applicationKey, progressPercentage, finished, message, InstallationProgressType.Info)
        {
        }

        public InstallationProgressEventArgs(int applicationId, string applicationKey, int progressPercentage, bool finished, string message, InstallationProgressType type)
        {
            this.ApplicationId = applicationId;
            this.ApplicationKey = applicationKey;
            this.ProgressPercentage = progressPercentage;
            this.Finished = finished;
            this.Message = TrimMessage(message);
            this.Type = type;
        }

        public int ApplicationId { get; private set; }

        public string ApplicationKey { get; private set; }

        public int ProgressPercentage { get; private set; }

        public bool Finished { get; private set; }

        public string Message { get; private set; }

        public InstallationProgressType Type { get; private set; }

        /// <summary>
        /// Keeps the message from the first "Click" onward, matched case-sensitively under the
        /// invariant culture, so "Setup failed. Click OK to exit" becomes "Click OK to exit". Text
        /// without "Click" is kept whole. The message must not be null.
        /// </summary>
        private static string TrimMessage(string message)
        {
            var errorCodeMessage = message.IndexOf("Click", StringComparison.InvariantCulture);

            string trimmedMessage = message;

            if (errorCodeMessage > -1)
            {
                trimmedMessage = message.Substring(errorCodeMessage);
            }

            return trimmedMessage;
        }
    }
}
