namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// <placeholder>
    /// Describes printing exception.
    /// </placeholder>
    /// </summary>
    [Serializable]
    public class PrinterException : Exception
    {
        /// <summary>
        /// <placeholder>
        /// Message.
        /// </placeholder>
        /// </summary>
        private readonly string message = "Printing failed.";

        /// <summary>
        /// <placeholder>
        /// Initializes a new instance of the <see cref="PrinterException"/> class.
        /// </placeholder>
        /// </summary>
        public PrinterException()
        {
        }

        /// <summary>
        /// <placeholder>
        /// Initializes a new instance of the <see cref="PrinterException"/> class.
        /// </placeholder>
        /// </summary>
        /// <param name="innerException">Inner exception.</param>
        public PrinterException(Exception innerException)
            : base(string.Empty, innerException) // empty string for message to enable inheriting Message property
        {
            if (innerException != null)
            {
                // Takes the inner exception's text as this exception's message. Without an inner
                // exception, the default "Printing failed." is kept.
                this.message = innerException.Message;
            }
        }

        /// <summary>
        /// <placeholder>
        /// Initializes a new instance of the <see cref="PrinterException"/> class.
        /// </placeholder>
        /// </summary>
        /// <param name="serializationInfo">Serialization info.</param>
        /// <param name="streamingContext">Streaming context.</param>
        protected PrinterException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
            this.message = this.InnerException != null ? this.InnerException.Message : "Printing failed.";
        }

        /// <inheritdoc/>
        public override string Message
        {
            get
            {
                // After deserialisation this is taken from the inner exception again
                // rather than the base's serialised message.
                return this.message;
            }
        }
    }
}
