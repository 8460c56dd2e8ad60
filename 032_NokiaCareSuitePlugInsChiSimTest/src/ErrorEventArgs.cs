/*
 * Carries a message for the warning text and, optionally, the exception behind it. Only the
 * constructors set them.
 */
namespace Nokia.CareSuite.PlugIns.ChiSimTest
{
	using System;

	public class ErrorEventArgs : EventArgs
	{
		public ErrorEventArgs(string message)
		{
			this.Message = message;
		}

		public ErrorEventArgs(string message, Exception innerException)
		{
			this.Message = message;
			this.InnerException = innerException;
		}

		public string Message { get; private set; }

		public Exception InnerException { get; private set; }
	}
}
