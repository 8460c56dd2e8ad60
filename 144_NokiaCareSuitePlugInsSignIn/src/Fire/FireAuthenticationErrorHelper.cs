/*
 * Turns the AggregateException from a faulted sign-in task into a message for the user, and tells
 * whether the failure came from rejected credentials. Both methods unwrap the argument with
 * GetBaseException and test the innermost exception's type. A null argument means an unknown error
 * and is not counted as an authentication failure.
 */
using System;
using System.Globalization;
using System.Net;
using System.Security.Authentication;
using Nokia.CareSuite.PlugIns.SignIn.Properties;
using Nokia.FiRe;
using Nokia.FiRe.Repository.Exceptions;

namespace Nokia.CareSuite.PlugIns.SignIn.Fire
{
    internal static class FireAuthenticationErrorHelper
    {
        public static string GetDefaultErrorMessage(AggregateException aggregateException)
        {
            if (aggregateException == null)
            {
                return Resources.SignIn_ErrorMessage_UnknownError;
            }

            Exception ex = aggregateException.GetBaseException();
            var message = ex.Message;

            // Each check is a separate if, so a later match overwrites an earlier message. A
            // WebException is also an InvalidOperationException and gets the same network message
            // either way.
            if (ex is WebException)
            {
                message = Resources.SignIn_ErrorMessage_ErrorOccuredWhileAccessingNetwork;
            }

            if (ex is MaintenanceBreakException)
            {
                var exception = (MaintenanceBreakException) ex;
                string timeSpan = string.Empty;

                // The start and end dates are shown only while the break has not yet ended;
                // otherwise an empty string fills the placeholder.
                if (exception.MaintenanceEndUtc > DateTime.UtcNow)
                {
                    timeSpan = string.Format(CultureInfo.InvariantCulture, Resources.SignIn_ErrorMessage_MaintenanceBreakTimeSpan, exception.MaintenanceStartUtc.ToShortDateString(), exception.MaintenanceEndUtc.ToShortDateString());
                }
                message = string.Format(CultureInfo.InvariantCulture, Resources.SignIn_ErrorMessage_MaintenanceBreak, timeSpan);
            }
            if (ex is AuthenticationException || ex is UnauthorizedAccessException)
            {
                message = Resources.SignIn_ErrorMessage_IncorrectCredential;
            }
            if (ex is InvalidOperationException)
            {
                message = Resources.SignIn_ErrorMessage_ErrorOccuredWhileAccessingNetwork;
            }
            return message;
        }

        public static bool IsAuthenticationError(AggregateException aggregateException)
        {
            if (aggregateException == null)
            {
                return false;
            }

            Exception ex = aggregateException.GetBaseException();
            return ex is AuthenticationException || ex is UnauthorizedAccessException;
        }
    }
}
