/*
 * Declares a serializable exception carrying only what Exception provides, built empty, from a
 * message, from a message and inner exception, or from serialized data.
 */
using System;
using System.Runtime.Serialization;
namespace Nokia.Draco.Connectivity.Messaging
{
	[Serializable]
	public class TransactionOngoingException : Exception
	{
		public TransactionOngoingException() 
		{
		}
		public TransactionOngoingException(string message) : base(message)
		{
		}
		public TransactionOngoingException(string message, Exception inner) : base(message, inner)
		{
		}
		protected TransactionOngoingException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
