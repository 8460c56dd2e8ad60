using System;
using System.Runtime.Serialization;

namespace Nokia.CareSuite.WinForms
{
    /// <summary>
    /// This exception is thrown if attempt is made to use SkinningManager if it is not initialized.
    /// </summary>
    [Serializable]
    public sealed class SkinningManagerNotInitializedException : Exception
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public SkinningManagerNotInitializedException()
        {
        }

        /// <summary>
        /// Constructor. Initializes the Message used to string get information about the exception.
        /// </summary>
        /// <param name="message">Contains the information why the exception is thrown.</param>
        public SkinningManagerNotInitializedException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor. Initializes the Message used to string get information about the exception.
        /// </summary>
        /// <param name="message">Contains the information why the exception is thrown.</param>
        /// <param name="innerException">Another exception class instance that can be passed as well.</param>
        public SkinningManagerNotInitializedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Serialized constructor.
        /// </summary>
        private SkinningManagerNotInitializedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
