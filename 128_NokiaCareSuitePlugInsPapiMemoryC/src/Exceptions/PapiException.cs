using System;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;

namespace Nokia.CareSuite.PlugIns.PapiMemoryCardTest.Exceptions
{
    /// <summary>
    /// This is exception thrown by Papi.
    /// </summary>
    [Serializable]
    public class PapiException : Exception
    {
        private readonly string innerMessage; // The native behaviour is different than the base class behavior.
        private readonly int errorCode;

        #region -------------------- Construction --------------------

        /// <summary>
        /// Initializes a new PapiException instance.
        /// </summary>
        public PapiException() 
        {
            this.innerMessage = String.Empty;
        }

        /// <summary>
        /// Initializes a new PapiException instance with a specified message.
        /// </summary>
        /// <param name="message">Initial message of the exception</param>
        public PapiException(string message)
            : base(message)
        {
            this.innerMessage = message;
        }

        /// <summary>
        /// Initializes a new PapiException instance with a specified message and reference to inner exception.
        /// </summary>
        /// <param name="message">Initial message of the exception</param>
        /// <param name="inner">The inner exception</param>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA2236:CallBaseClassMethodsOnISerializableTypes",
            Justification = "This is a standard exception constructor")]
        public PapiException(string message, Exception inner)
            : base(message, inner)
        {
            this.innerMessage = message;
        }

        /// <summary>
        /// Initializes a new PapiException instance.
        /// </summary>
        /// <param name="message">The error message</param>
        /// <param name="errorCode">Papi error</param>
        /// <param name="inner">Inner exception</param>
        public PapiException(string message, int errorCode, Exception inner) 
            : base(message, inner)
        {
            this.innerMessage = message;
            this.errorCode = errorCode;
        }

        /// <summary>
        /// Initializes a new PapiException instance with serialized data.
        /// </summary>
        /// <param name="info">The serialized object data about the exception being thrown.</param>
        /// <param name="context">The contextual information about the source or destination.</param>
        [SuppressMessage("Microsoft.Usage", "CA2229:ImplementSerializationConstructors",
            Justification = "The fields values can be restor by PapiException constructor.")]
        protected PapiException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.innerMessage = info.GetString("internalMessage");
            this.errorCode = info.GetInt32("errorCode");
        }

        #endregion
        #region -------------------- Public Elements ------------------------------

        /// <summary>
        /// Gets a native message of the exception.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations",
            Justification = "The property is only used to get the error message.")]
        public override string Message
        {
            get { return ExtractHumanReadableMessage(innerMessage); }
        }

        /// <summary>
        /// Gets a error code of the Exception
        /// </summary>
        public int ErrorCode
        {
            get { return errorCode; }
        }
       
        /// <summary>
        /// Serializes and stores additional CareSuite PAPI exception data.
        /// </summary>
        /// <param name="info">The serialized object data about the exception being thrown.</param>
        /// <param name="context">The contextual information about the source or destination.</param>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA2236:CallBaseClassMethodsOnISerializableTypes",
            Justification = "This is a standard exception constructor")]
        [SuppressMessage("Microsoft.Security", "CA2123:OverrideLinkDemandsShouldBeIdenticalToBase")]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("internalMessage", innerMessage);
            info.AddValue("errorCode", errorCode);
        }

        /// <summary>
        /// Extract human readable message.
        /// </summary>
        /// <param name="initialMessage">Raw message.</param>
        /// <returns>Extracted human readable message.</returns>
        private static string ExtractHumanReadableMessage(string initialMessage)
        {
            Regex rx = new Regex(@"^AudioVisual:\s*(?<Message>[^\n]*)");

            Match patternMatch = rx.Match(initialMessage);
            string message = patternMatch.Groups["Message"].Value;

            if (string.IsNullOrEmpty(message) == false)
            {
                return message;
            }

            return initialMessage;
        }
        #endregion
    }
}
