namespace Nokia.Gamma.Connectivity.Isi
{
    using System;

    /// <summary>
    /// The phone's response was not the one expected.
    /// </summary>
    [Serializable]
    public class InvalidResponseException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidResponseException"/> class.
        /// </summary>
        /// <param name="message">The error message.</param>
        public InvalidResponseException(string message)
            : base(message)
        {
        }
    }
}
