/*
 * Provides a serializable exception type that adds nothing to Exception, offering the empty,
 * message, message-plus-inner-exception and protected serialization constructors that simply
 * forward to the base class.
 */
using System;
using System.Runtime.Serialization;
namespace Nokia.Draco.Connectivity.Messaging
{
	[Serializable]
	public class InvalidPhoNetMessageFormatException : Exception
	{
		public InvalidPhoNetMessageFormatException()
		{
		}
		public InvalidPhoNetMessageFormatException(string message) : base(message)
		{
		}
		public InvalidPhoNetMessageFormatException(string message, Exception inner) : base(message, inner)
		{
		}
		protected InvalidPhoNetMessageFormatException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
