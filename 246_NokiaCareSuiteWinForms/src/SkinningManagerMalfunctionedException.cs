using System;
using System.Runtime.Serialization;

namespace Nokia.CareSuite.WinForms
{
    /// <summary>
    /// This exception is thrown if operation performed by SkinningManager produces exception.
    /// </summary>
    [Serializable]
    public sealed class SkinningManagerMalfunctionedException : Exception
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public SkinningManagerMalfunctionedException()
        {
        }

        /// <summary>
        /// Constructor. Initializes the Message used to string get information about the exception.
        /// </summary>
        /// <param name="message">Contains the information why the exception is thrown.</param>
        public SkinningManagerMalfunctionedException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor. Initializes the Message used to string get information about the exception.
        /// </summary>
        /// <param name="message">Contains the information why the exception is thrown.</param>
        /// <param name="innerException">Another exception class instance that can be passed as well.</param>
        public SkinningManagerMalfunctionedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Serialized constructor.
        /// </summary>
        private SkinningManagerMalfunctionedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
