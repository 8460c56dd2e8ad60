using System;
using System.Runtime.Serialization;

namespace Nokia.Wezen.Product.OperatingMode
{
    /// <summary> Mode exception. </summary>
    [Serializable]
    public class WezenModeException : Exception
    {
        #region INITIALIZATION
        /// <summary> Initializes instance of <see cref="WezenModeException"/> class. </summary>
        public WezenModeException()
        {
        }

        /// <summary> Initializes instance of <see cref="WezenModeException"/> class. </summary>
        /// <param name="message"> The message describing error. </param>
        public WezenModeException(string message)
            : base(message)
        {
        }

        /// <summary> Initializes instance of <see cref="WezenModeException"/> class. </summary>
        /// <param name="message"> The message describing error. </param>
        /// <param name="inner"> Exception which occurred. </param>
        public WezenModeException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary> Initializes instance of <see cref="WezenModeException"/> class. </summary>
        protected WezenModeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
}
