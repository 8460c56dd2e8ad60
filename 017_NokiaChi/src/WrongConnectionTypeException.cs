using System;
using System.Runtime.Serialization;

namespace Nokia.Chi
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
