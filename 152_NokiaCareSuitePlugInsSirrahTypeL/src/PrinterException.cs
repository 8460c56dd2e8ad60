/*
 * Exception for a failed print whose Message comes from its own field rather than from the base
 * class. Without an inner exception it reads "Printing failed."; with one, it repeats the inner
 * exception's message.
 */
using System;
using System.Runtime.Serialization;

namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint
{
    [Serializable]
    public class PrinterException : Exception
    {
        private readonly string message = "Printing failed.";

        public PrinterException()
        {
        }

        /// <summary>
        /// The base class gets an empty message, so only the Message override supplies text.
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
        /// The message field is not serialized, so it is taken from the inner exception again.
        /// </summary>
        protected PrinterException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
            message = InnerException != null ? InnerException.Message : "Printing failed.";
        }

        public override string Message 
        {
            get { return message; }
        }
    }
}
