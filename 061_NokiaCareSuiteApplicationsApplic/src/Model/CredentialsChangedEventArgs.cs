/*
 * Carries the application id, application key and credential status for an event raised when an
 * application's credentials change.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.Model
{
    using System;

    public class CredentialsChangedEventArgs : EventArgs
    {
        public CredentialsChangedEventArgs(int applicatonId, string applicationKey, CredentialStatus status)
        {
            // All three values are set once here and are read-only afterward.
            ApplicationId = applicatonId;
            ApplicationKey = applicationKey;
            Status = status;
        }

        public int ApplicationId { get; private set; }

        public string ApplicationKey { get; private set; }

        public CredentialStatus Status { get; private set; }
    }
}
