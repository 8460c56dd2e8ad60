namespace Nokia.Enterprise.Repository.Firmware
{
	using System;
	using System.Runtime.Serialization;

    /// <summary>
    /// Provides information on the exception thrown if the product is not found.
    /// </summary>
    [Serializable()]
    internal class ProductNotFoundException : Exception
    {
        /// <summary>
        /// The default constructor for ProductNotFoundException
        /// </summary>
        public ProductNotFoundException()
            : base()
        {
            // do nothing
        }

        /// <summary>
        /// The alternate constructor for ProductNotFoundException
        /// </summary>
        /// <param name="message">The error message.</param>
        public ProductNotFoundException(string message)
            : base(message)
        {
            // do nothing
        }

        /// <summary>
        /// The alternate constructor for ProductNotFoundException
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="inner">The inner exception.</param>
        public ProductNotFoundException(string message, Exception inner)
            : base(message, inner)
        {
            // do nothing
        }

        /// <summary>
        /// The serialization constructor for ProductNotFoundException
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Serialization context.</param>
        protected ProductNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // do nothing
        }
    }
}
