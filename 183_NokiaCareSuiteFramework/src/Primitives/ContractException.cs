using System;

namespace Nokia.CareSuite.Framework.Primitives
{
    /// <summary>
    /// The exception that is thrown when an overridable member breaks its contract, for example
    /// returns null where a value is required.
    /// </summary>
    [Serializable]
    public class ContractException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContractException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the broken contract.</param>
        public ContractException(string message) : base(message) { }
    }
}
