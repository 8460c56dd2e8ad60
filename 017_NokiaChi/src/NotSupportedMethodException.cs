using System;
using System.Runtime.Serialization;

namespace Nokia.Chi
{
	[Serializable]
	public class NotSupportedMethodException : Exception
	{
		public NotSupportedMethodException()
		{
		}

		public NotSupportedMethodException(string message) : base(message)
		{
		}

		public NotSupportedMethodException(string message, Exception inner) : base(message, inner)
		{
		}

		protected NotSupportedMethodException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
