namespace Nokia.Draco.Lepton.Flash
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// This exception is thrown when file is not valid Pathfinder file because of invalid file header
    /// </summary>
    [Serializable]
    public class InvalidFileHeaderException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the InvalidFileHeaderException class.
        /// </summary>
        public InvalidFileHeaderException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the InvalidFileHeaderException class.
        /// </summary>
        /// <param name="message">String representing exception message.</param>
        public InvalidFileHeaderException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the InvalidFileHeaderException class.
        /// </summary>
        /// <param name="message">String representing exception message.</param> 
        /// <param name="inner">Reference to inner exception.</param>
        public InvalidFileHeaderException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the InvalidFileHeaderException class.
        /// </summary>
        /// <param name="info">The SerializationInfo class contains all the information that is needed to serialize or deserialize an object.
        /// It is used when serializing or deserializing an object.</param>
        /// <param name="context">The StreamingContext structure describes the source and destination of a given serialized stream
        /// and provides an additional caller-defined context.</param>
        protected InvalidFileHeaderException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
