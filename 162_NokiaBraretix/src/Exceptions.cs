/*
 * Declares two exception types deriving from Exception, each with the usual empty, message,
 * message-plus-inner and serialization constructors, all of which only forward to the base class.
 */
using System;
using System.Runtime.Serialization;


namespace Nokia.Braretix
{
    [Serializable]
    public class NotSupportedMethodException : Exception
    {
        public NotSupportedMethodException() { }
        public NotSupportedMethodException(string message) : base(message) { }
        public NotSupportedMethodException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Restores the exception from serialized data, which [Serializable] relies on when an
        /// instance is deserialized.
        /// </summary>
        protected NotSupportedMethodException(
          SerializationInfo info,
          StreamingContext context)
            : base(info, context) { }
    }
    
    [Serializable]
    public class WrongConnectionTypeException : Exception
    {
        public WrongConnectionTypeException() { }
        public WrongConnectionTypeException(string message) : base(message) { }
        public WrongConnectionTypeException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Same deserialization constructor as above, handing the stored data to Exception.
        /// </summary>
        protected WrongConnectionTypeException(
          SerializationInfo info,
          StreamingContext context)
            : base(info, context) { }
    }
}
