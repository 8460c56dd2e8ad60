using System;
using System.Runtime.Serialization;

namespace Nokia.Pelravik
{
	[Serializable]
	public class SimultaneousResourceHandlingException : Exception
	{
		public SimultaneousResourceHandlingException()
		{
		}

		public SimultaneousResourceHandlingException(string message) : base(message)
		{
		}

		public SimultaneousResourceHandlingException(string message, Exception inner) : base(message, inner)
		{
		}

		protected SimultaneousResourceHandlingException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
