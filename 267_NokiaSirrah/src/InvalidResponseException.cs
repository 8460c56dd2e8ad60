/*
 * Thrown when a Sirrah phone gives no response, or a response other than the one asked for.
 */
using System;

namespace Nokia.Sirrah
{
    /// <summary>
    /// The phone's response was missing or not the expected one.
    /// </summary>
    [Serializable]
    public class InvalidResponseException : Exception
    {
        public InvalidResponseException(string message)
            : base(message)
        {
        }

        public InvalidResponseException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
