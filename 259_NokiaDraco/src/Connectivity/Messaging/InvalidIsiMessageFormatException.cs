/*
 * Supplies a serializable exception type with no members beyond Exception, offering the empty,
 * message, message-plus-inner-exception and protected deserialization constructors that all
 * forward to the base class.
 */
using System;
using System.Runtime.Serialization;
namespace Nokia.Draco.Connectivity.Messaging
{
	[Serializable]
	public class InvalidIsiMessageFormatException : Exception
	{
		public InvalidIsiMessageFormatException()
		{
		}
		public InvalidIsiMessageFormatException(string message) : base(message)
		{
		}
		public InvalidIsiMessageFormatException(string message, Exception inner) : base(message, inner)
		{
		}
		protected InvalidIsiMessageFormatException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
