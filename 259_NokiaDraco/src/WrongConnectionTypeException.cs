/*
 * Defines a serializable exception with the usual four constructors: empty, message only, message
 * with an inner exception, and the protected one that rebuilds it from serialized data.
 */
using System;
using System.Runtime.Serialization;
namespace Nokia.Draco
{
	[Serializable]
	public class WrongConnectionTypeException : Exception
	{
		public WrongConnectionTypeException()
		{
		}
		public WrongConnectionTypeException(string message) : base(message)
		{
		}
		public WrongConnectionTypeException(string message, Exception inner) : base(message, inner)
		{
		}
		protected WrongConnectionTypeException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
