/*
 * Exception for a failed print whose Message comes from the wrapped exception, or is the fixed
 * text "Printing failed." when there is no wrapped exception.
 */
using System;
using System.Runtime.Serialization;

namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint
{
    [Serializable]
    public class PrinterException : Exception
    {
        private readonly string message = "Printing failed.";

        public PrinterException()
        {
        }

        /// <summary>
        /// An empty string goes to the base class because Message is overridden to return the
        /// field; a null inner exception keeps the default text.
        /// </summary>
        public PrinterException(Exception innerException)
            : base(string.Empty, innerException)
        {
            if (innerException != null)
            {
                message = innerException.Message;
            }
        }

        /// <summary>
        /// The message field is not serialized, so after deserialization it is taken from the
        /// inner exception again.
        /// </summary>
        protected PrinterException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
            message = InnerException != null ? InnerException.Message : "Printing failed.";
        }

        public override string Message
        {
            get
            {
                return message;
            }
        }
    }
}
