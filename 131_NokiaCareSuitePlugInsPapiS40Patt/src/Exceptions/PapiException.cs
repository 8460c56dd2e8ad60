namespace Nokia.CareSuite.PlugIns.PapiS40PatternTest.Exceptions
{
    using System;
    using System.Runtime.Serialization;
    using System.Text.RegularExpressions;
    using Nokia.CareSuite.PlugIns.PapiS40PatternTest.Properties;

    /// <summary>
    /// API specific interface for exceptions from product.
    /// </summary>    
    [Serializable]
    public class PapiException : Exception
    {
        /// <summary>
        /// Error code.
        /// </summary>
        private readonly int errorCode;

        /// <summary>
        /// Internal message.
        /// </summary>
        private readonly string innerMessage;

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiException"/> class.
        /// </summary>
        public PapiException()
        {
            // Message is run through a regex match on this field, which throws on null, so it is
            // never left null by this constructor.
            this.innerMessage = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiException"/> class.
        /// </summary>
        /// <param name="message">Readable error message.</param>
        public PapiException(string message)
            : base(message)
        {
            this.innerMessage = message;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiException"/> class.
        /// </summary>
        /// <param name="message">Readable error message.</param>
        /// <param name="inner">ProductSDK error message.</param>
        public PapiException(string message, Exception inner)
            : base(message, inner)
        {
            this.innerMessage = message;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiException"/> class.
        /// </summary>
        /// <param name="message">Readable error message.</param>
        /// <param name="errorCode">Error code.</param>
        /// <param name="inner">ProductSDK error message.</param>
        public PapiException(string message, int errorCode, Exception inner)
            : base(message, inner)
        {
            this.innerMessage = message;
            this.errorCode = errorCode;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiException"/> class.
        /// Need to have this constructor for serialization.
        /// </summary>
        /// <param name="info">The serializer object data.</param>
        /// <param name="context">Describes the source and destination of a given serialized stream.</param>
        protected PapiException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // These keys must match the names written in GetObjectData, or deserialization throws.
            this.innerMessage = info.GetString("internalMessage");
            this.errorCode = info.GetInt32("errorCode");
        }

        /// <summary>
        /// Gets override this to make sure the message always makes sense.
        /// </summary>
        public override string Message
        {
            // Message returns the extracted text, not the base message, so callers and dialogs see
            // the trimmed text.
            get
            {
                // initial outgoing message is a tough one - it is formatted in an ugly way.
                // we want to extract a pure human-readable message from it
                return ExtractHumanReadableMessage(this.innerMessage);
            }
        }

        /// <summary>
        /// Gets an error code associated with this exception.
        /// </summary>
        public int ErrorCode
        {
            get { return this.errorCode; }
        }

        /// <summary>
        /// Ovverides get object data function.
        /// </summary>
        /// <param name="info"> The info.</param>
        /// <param name="context"> The context.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("internalMessage", this.innerMessage);
            info.AddValue("errorCode", this.errorCode);
        }

        /// <summary>
        /// Extract human readable message out of an (ugly) message returned from a PAPI.
        /// </summary>
        /// <param name="initialMessage">The initial message.</param>
        /// <returns>The extracted message.</returns>
        private static string ExtractHumanReadableMessage(string initialMessage)
        {
            // message itself is in there already unchanged - so no need to go through the translation engine
            var regex = new Regex(@"^AudioVisual:\s*(?<Message>[^\n]*)");
            // The match is anchored at the start and takes text only up to the first newline; for
            // "AudioVisual: Display busy\nmore", the result is "Display busy".
            var match = regex.Match(initialMessage);

            var message = match.Groups["Message"].Value;
            // With no match or an empty capture, the group value is empty, so the whole message is
            // returned unchanged.
            if (!string.IsNullOrEmpty(message))
            {
                return message;
            }

            // no matching message - outgoing message will remain unchanged
            return initialMessage;
        }
    }
}
