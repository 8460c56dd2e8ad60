using System;
using System.Runtime.Serialization;

namespace Nokia.Fuse
{
    /// <summary>
    /// Class for Messaging specific exceptions. All Messaging exceptions derive from this.
    /// </summary>
    [Serializable()]
    [CLSCompliant(true)]
    public class MessagingException : Exception
    {
        /// <summary>
        /// Construct a new MessagingException without any specific information.
        /// </summary>
        public MessagingException()
        {
        }

        /// <summary>
        /// Constructor that takes a message as an argument.
        /// </summary>
        /// <param name="message">the error message</param>
        public MessagingException(String message) : base(message)
        {
        }

        /// <summary>
        /// Constructor that takes a formatted message as an argument.
        /// </summary>
        /// <param name="message">the formatted error message</param>
        /// <param name="paramz">objects to be inserted into the message</param>
        public MessagingException(String message, params Object[] paramz) : base(String.Format(message, paramz))
        {
        }
        
        /// <summary>
        /// Protected constructor for deserialization.
        /// </summary>
        /// <param name="info">data for deserializing</param>
        /// <param name="context">source and destination for the serialized stream</param>
        protected MessagingException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Construct a new MessagingException that contains information about the possible nested exception as well as a custom message.
        /// </summary>
        /// <param name="message">the detail message to include</param>
        /// <param name="innerException">an exception to be nested into this one</param>
        public MessagingException(String message, Exception innerException) : base(message, innerException)
        {
        }
    }
    
    /// <summary>
    /// This Exception is thrown when sending of Message via DTL failed.
    /// </summary>
    [Serializable()]
    [CLSCompliant(true)]
    public class MessagingSendException : MessagingException
    {
        /// <summary>
        /// Construct a new MessagingSendException without any specific information.
        /// </summary>
        public MessagingSendException()
        {
        }

        /// <summary>
        /// Constructor that takes a message as an argument.
        /// </summary>
        /// <param name="message">the error message</param>
        public MessagingSendException(String message) : base(message)
        {
        }

        /// <summary>
        /// Constructor that takes a formatted message as an argument.
        /// </summary>
        /// <param name="message">the error message</param>
        /// <param name="paramz">objects to be inserted into the message</param>
        public MessagingSendException(String message, params Object[] paramz) : base(String.Format(message, paramz)){
        }
        
        /// <summary>
        /// Protected constructor for deserialization.
        /// </summary>
        /// <param name="info">data for deserializing</param>
        /// <param name="context">source and destination for the serialized stream</param>
        protected MessagingSendException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

        /// <summary>
        /// Construct a new MessagingSendException that contains information about the possible nested exception as well as a custom message.
        /// </summary>
        /// <param name="message">the detail message to include</param>
        /// <param name="innerException">an exception to be nested into this one</param>
        public MessagingSendException(String message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// This Exception is thrown when sending of Message via DTL failed because of Timeout.
    /// </summary>
    [Serializable()]
    [CLSCompliant(true)]
    public class MessagingTimeoutException : MessagingException
    {
        /// <summary>
        /// Exception type.
        /// </summary>
        Timeout timeoutType;

        /// <summary>
        /// Construct a new MessagingTimeoutException without any specific information.
        /// </summary>
        public MessagingTimeoutException()
        {
        }

        /// <summary>
        /// Constructor that takes a message as an argument.
        /// </summary>
        /// <param name="message">the error message</param>
        public MessagingTimeoutException(String message) : base(message)
        {
        }

        /// <summary>
        /// Constructor that takes a message as an argument.
        /// </summary>
        /// <param name="timeoutType">exception type.</param>
        /// <param name="message">the error message</param>
        public MessagingTimeoutException(Timeout timeoutType, String message) : base(message)
        {
            this.timeoutType = timeoutType;
        }

        /// <summary>
        /// Constructor that takes a formatted message as an argument.
        /// </summary>
        /// <param name="message">the error message</param>
        /// <param name="paramz">objects to be inserted into the message</param>
        public MessagingTimeoutException(String message, params Object[] paramz) : this( Timeout.Undefined, message, paramz)
        {
        }

        /// <summary>
        /// Constructor that takes a formatted message as an argument.
        /// </summary>
        /// <param name="timeoutType">exception type.</param>
        /// <param name="message">the error message</param>
        /// <param name="paramz">objects to be inserted into the message</param>
        public MessagingTimeoutException(Timeout timeoutType, String message, params Object[] paramz): base(String.Format(message, paramz))
        {
            this.timeoutType = timeoutType;
        }
        
        /// <summary>
        /// Protected constructor for deserialization.
        /// </summary>
        /// <param name="info">data for deserializing</param>
        /// <param name="context">source and destination for the serialized stream</param>
        protected MessagingTimeoutException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Construct a new MessagingTimeoutException that contains information about the possible nested exception as well as a custom message.
        /// </summary>
        /// <param name="message">the detail message to include</param>
        /// <param name="innerException">an exception to be nested into this one</param>
        public MessagingTimeoutException(String message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Construct a new MessagingTimeoutException that contains information about the possible nested exception as well as a custom message.
        /// </summary>
        /// <param name="timeoutType">exception type.</param>
        /// <param name="message">the detail message to include</param>
        /// <param name="innerException">an exception to be nested into this one</param>
        public MessagingTimeoutException(Timeout timeoutType, String message, Exception innerException) : base(message, innerException)
        {
            this.timeoutType = timeoutType;
        }

        /// <summary>
        /// Exception type.
        /// </summary>
        /// <returns>Exception type</returns>
        public Timeout TimeoutType
        {
            get
            {
                return timeoutType;
            }
        }
        
    }
}
