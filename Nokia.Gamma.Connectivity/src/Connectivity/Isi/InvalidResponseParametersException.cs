namespace Nokia.Gamma.Connectivity.Isi
{
    using System;

    /// <summary>
    /// The data of the phone's response was not in the expected format.
    /// </summary>
    [Serializable]
    public class InvalidResponseParametersException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidResponseParametersException"/> class.
        /// </summary>
        /// <param name="message">The error message.</param>
        public InvalidResponseParametersException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidResponseParametersException"/> class.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="innerException">The error that caused it.</param>
        public InvalidResponseParametersException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
