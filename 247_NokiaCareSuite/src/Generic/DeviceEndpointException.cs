/*
 * Wraps an endpoint failure, reusing the inner exception's message as its own.
 */
using System;

namespace Nokia.CareSuite.Generic
{
	public class DeviceEndpointException : Exception
	{
		public DeviceEndpointException(Exception innerException) : base(innerException.Message, innerException) { }
	}
}
