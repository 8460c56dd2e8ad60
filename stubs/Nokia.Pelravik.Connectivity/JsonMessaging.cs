/*
 * Stand-in for the JSON messaging of the Pelravik (Windows Phone 8) libraries: JSON-RPC requests
 * to the phone's services. The phone can't be had here; only the error that the code catches is
 * there: the phone answered with parameters that the request can't take.
 */
using System;

namespace Nokia.Pelravik.Connectivity.JsonMessaging
{
    /// <summary>
    /// Thrown when the parameters of the phone's JSON-RPC response are not valid for the request.
    /// </summary>
    [Serializable]
    public class InvalidResponseParametersException : Exception
    {
        public InvalidResponseParametersException()
        {
        }

        public InvalidResponseParametersException(string message)
            : base(message)
        {
        }

        public InvalidResponseParametersException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
