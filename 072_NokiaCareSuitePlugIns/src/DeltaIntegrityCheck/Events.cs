/*
 * Defines event arguments for the integrity check: an action request whose handlers can set
 * ContinueAction to false, a progress event that adds a message to the standard percentage and
 * user state, and a warning that carries an exception.
 */
using System;
using System.ComponentModel;

namespace Nokia.CareSuite.PlugIns.DeltaIntegrityCheck
{
    internal sealed class IntegrityCheckActionRequestEventArgs : System.EventArgs
    {
        public IntegrityCheckActionRequestEventArgs(IntegrityCheckActionRequest actionRequest)
        {
            ActionRequest = actionRequest;
            // Continuing is the default, so a handler must clear this flag to stop the action.
            ContinueAction = true;
        }

        public IntegrityCheckActionRequest ActionRequest { get; private set; }

        public bool ContinueAction { get; set; }
    }

    internal class IntegrityCheckProgressChangedEventArgs : ProgressChangedEventArgs
    {

        public IntegrityCheckProgressChangedEventArgs(int progressPercentage, string message, object userState)
            : base(progressPercentage, userState)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }

    public class IntegrityCheckWarningEventArgs : System.EventArgs
    {
        public IntegrityCheckWarningEventArgs(Exception exception)
        {
            LoggerError = exception;
        }

        public Exception LoggerError { get; private set; }
    }

}
