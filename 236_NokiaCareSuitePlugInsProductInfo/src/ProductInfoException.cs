using System;
using System.Runtime.Serialization;

namespace Nokia.CareSuite.PlugIns.ProductInformation
{
    #region ProductInfoException

    /// <summary>
    /// <para>Exception to be used if any unhadeled expection happend during product
    /// information reading.</para>
    /// </summary>
    [Serializable()]
    public sealed class ProductInfoException : Exception
    {
	/// <summary>
	/// <para>Basic confustructor.</para>
	/// </summary>
        public ProductInfoException()
            : base("Error during product information reading")
        {
        }

        /// <summary>
        /// <para>Overloaded constructor for Product Info Exception.</para>
        /// </summary>
        /// <param name="message">message associated with exception</param>
        /// <param name="exception">inner exception</param>
        public ProductInfoException(string message, Exception exception)
            : base(message, exception)
        {
        }

        #region ISerializable Members

	/// <summary>
	/// <para>Constructor with serialization information parameters.</para>
	/// </summary>
	public ProductInfoException( SerializationInfo info, StreamingContext context ) : base( info, context )
	{
	}
        #endregion     

    }
    #endregion
}
