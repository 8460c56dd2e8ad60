/*
 * Thrown when the data of a Sirrah phone's response is not in the expected format.
 */
using System;

namespace Nokia.Sirrah
{
    /// <summary>
    /// The phone's response data was not in the expected format.
    /// </summary>
    [Serializable]
    public class InvalidResponseParametersException : Exception
    {
        public InvalidResponseParametersException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
