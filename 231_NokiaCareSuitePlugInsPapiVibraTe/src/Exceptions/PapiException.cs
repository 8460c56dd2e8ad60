using System;

namespace Nokia.CareSuite.PlugIns.PapiVibraTest.Exceptions
{
    /// <summary>
    /// Class PapiException handles exceptions thrown by PAPI
    /// </summary>
    [Serializable]
    public class PapiException : Exception
    {
        private readonly int errorCode;

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiException" /> class.
        /// </summary>
        /// <param name="message">Error message.</param>
        /// <param name="errorCode">Error code returned by PAPI</param>
        /// <param name="inner">Exception which caused this one</param>
        public PapiException(string message, int errorCode, Exception inner)
            : base(message, inner)
        {
            this.errorCode = errorCode;
        }

        /// <summary>
        /// Gets error code given by PAPI.
        /// </summary>
        public int ErrorCode
        {
            get { return errorCode; }
        }
    }
}
