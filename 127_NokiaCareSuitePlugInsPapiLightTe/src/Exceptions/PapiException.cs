namespace Nokia.CareSuite.PlugIns.PapiLightTest.Exceptions
{
    using System;
    using System.Runtime.Serialization;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Class representing an exception carried from PAPI
    /// </summary>
    [Serializable]
    public class PapiException : Exception
    {
        /// <summary>
        /// Kept apart from the base message so that Message can return the shorter form extracted
        /// from it.
        /// </summary>
        private readonly string innerMessage;
        private readonly int errorCode;

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiException"/> class.
        /// </summary>
        public PapiException()
            : base()
        {
            // An empty string rather than null keeps the regex match in Message from receiving
            // null.
            this.innerMessage = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiException"/> class.
        /// </summary>
        /// <param name="message">exception message</param>
        public PapiException(string message)
            : base(message)
        {
            this.innerMessage = message;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiException"/> class.
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="inner">inner exception</param>
        public PapiException(string message, Exception inner)
            : base(message, inner)
        {
            this.innerMessage = message;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiException"/> class.
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="errorCode">error code of exception</param>
        /// <param name="inner">inner exception</param>
        public PapiException(string message, int errorCode, Exception inner)
            : base(message, inner)
        {
            this.innerMessage = message;
            this.errorCode = errorCode;
        }

        /// <summary>
        /// Constructor can be used for deserialization of exceptions.
        /// </summary>
        /// <param name="info">serialization information</param>
        /// <param name="context">streaming context</param>
        protected PapiException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Key names must match those written in GetObjectData, or deserialization fails to
            // find them.
            this.innerMessage = info.GetString("internalMessage");
            this.errorCode = info.GetInt32("errorCode");
        }

        /// <summary>
        /// Gets exception message.
        /// </summary>
        public override string Message
        {
            get { return ExtractHumanReadableMessage(this.innerMessage); }
        }

        /// <summary>
        /// Gets error code of exception
        /// </summary>
        public int ErrorCode
        {
            get { return this.errorCode; }
        }

        /// <summary>
        /// Provides info for serialization
        /// </summary>
        /// <param name="info">serialization information</param>
        /// <param name="context">serialization context</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base data goes first, then the two extra fields that the protected constructor
            // reads back by the same keys.
            base.GetObjectData(info, context);
            info.AddValue("internalMessage", this.innerMessage);
            info.AddValue("errorCode", this.errorCode);
        }

        /// <summary>
        /// Extracts human readable message from PAPI exception message.
        /// </summary>
        /// <param name="initialMessage">the whole message from PAPI exception.</param>
        /// <returns>human readable messages.</returns>
        private static string ExtractHumanReadableMessage(string initialMessage)
        {
            // Takes the text after "AudioVisual:" up to the first newline; "AudioVisual: Bad
            // target\ndetail" gives "Bad target".
            Regex regex = new Regex(@"^AudioVisual:\s*(?<Message>[^\n]*)");
            Match match = regex.Match(initialMessage);
            string message = match.Groups["Message"].Value;
            // With no match or an empty capture, the whole message is returned unchanged.
            if (!string.IsNullOrEmpty(message))
            {
                return message;
            }

            return initialMessage;
        }
    }
}
