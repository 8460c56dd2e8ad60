using System;

namespace Nokia.CareSuite.Framework
{
    /// <summary>
    /// The exception that is thrown when initializing a component fails.
    /// </summary>
    [Serializable]
    public class InitializationException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InitializationException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="inner">The exception that made the initialization fail.</param>
        public InitializationException(string message, Exception inner) : base(message, inner) { }
    }
}
