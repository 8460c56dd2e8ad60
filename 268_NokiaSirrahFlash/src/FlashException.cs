using System;
using System.Runtime.Serialization;

namespace Nokia.Sirrah.Flash
{
    /// <summary>
    /// Exception for Sirrah.Flash
    /// </summary>
    [Serializable]
    public class FlashException : Exception
    {
        /// <summary>
        /// default cnstructor
        /// </summary>
        public FlashException()
        {
        }
        /// <summary>
        /// constructor with message
        /// </summary>
        /// <param name="message"></param>
        public FlashException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// constructor with message and inner exception
        /// </summary>
        /// <param name="message"></param>
        /// <param name="inner"></param>
        public FlashException(string message, Exception inner)
            : base(message, inner)
        {
        }
        /// <summary>
        /// Protected constructor used for serialization.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected FlashException(
          SerializationInfo info,
          StreamingContext context
            ) : base(info, context) { }
    }

}
