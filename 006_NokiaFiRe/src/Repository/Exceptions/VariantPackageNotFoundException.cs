namespace Nokia.FiRe.Repository.Exceptions
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// Exception is thrown otherwise valid request to a server returns no result.
	/// </summary>
	[Serializable]
	public class VariantPackageNotFoundException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="VariantPackageNotFoundException"/> class.
		/// </summary>
		public VariantPackageNotFoundException()
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="VariantPackageNotFoundException"/> class.
		/// </summary>
		/// <param name="message">
		/// The message.
		/// </param>
		public VariantPackageNotFoundException(String message)
			: base(message)
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="VariantPackageNotFoundException"/> class.
		/// </summary>
		/// <param name="message">
		/// The message.
		/// </param>
		/// <param name="inner">
		/// The inner exception.
		/// </param>
		public VariantPackageNotFoundException(String message, Exception inner) 
			: base(message, inner)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="VariantPackageNotFoundException"/> class.
		/// </summary>
		protected VariantPackageNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
