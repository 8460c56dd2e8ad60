namespace Nokia.Enterprise.Repository.Firmware
{
	using System;
	using System.Runtime.Serialization;

    /// <summary>
    /// Provides information on the exception thrown if the variant package is not found.
    /// </summary>
    [Serializable()]
    public class VariantPackageNotFoundException : Exception
    {
        /// <summary>
        /// The default constructor for VariantPackageNotFoundException
        /// </summary>
        public VariantPackageNotFoundException()
            : base()
        {
            // do nothing
        }

        /// <summary>
        /// The alternate constructor for VariantPackageNotFoundException
        /// </summary>
        /// <param name="message">The error message.</param>
        public VariantPackageNotFoundException(string message)
            : base(message)
        {
            // do nothing
        }

        /// <summary>
        /// The alternate constructor for VariantPackageNotFoundException
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="inner">The inner exception.</param>
        public VariantPackageNotFoundException(string message, Exception inner)
            : base(message, inner)
        {
            // do nothing
        }

        /// <summary>
        /// The serialization constructor for VariantPackageNotFoundException
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Serialization context.</param>
        protected VariantPackageNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // do nothing
        }
    }
}
