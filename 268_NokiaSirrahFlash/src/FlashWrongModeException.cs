using System;
using System.Runtime.Serialization;

namespace Nokia.Sirrah.Flash
{
    /// <summary>
    /// Exception for wrong flash mode
    /// </summary>
    [Serializable]
    public class FlashWrongModeException : Exception
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public FlashWrongModeException()
        {
        }
        /// <summary>
        /// constructor with message
        /// </summary>
        /// <param name="message"></param>
        public FlashWrongModeException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// constructor with message and inner exception
        /// </summary>
        /// <param name="message"></param>
        /// <param name="inner"></param>
        public FlashWrongModeException(string message, Exception inner)
            : base(message, inner)
        {
        }
        /// <summary>
        /// Protected constructor used for serialization.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected FlashWrongModeException(
          SerializationInfo info,
          StreamingContext context
            )
            : base(info, context)
        {
        }
    }

}
