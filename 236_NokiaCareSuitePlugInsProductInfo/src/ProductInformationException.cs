/*
 * Exception type for failures while reading product information, with a default message when none
 * is given.
 */
namespace Nokia.CareSuite.PlugIns.ProductInformation
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public sealed class ProductInformationException : Exception
    {
        /// <summary>
        /// Deserialization constructor, kept private because the class is sealed, so the
        /// Serializable type can be rebuilt from SerializationInfo.
        /// </summary>
        private ProductInformationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public ProductInformationException() : base("Error during product information reading")
        {
        }

        public ProductInformationException(string message) : base(message)
        {
        }

        public ProductInformationException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
