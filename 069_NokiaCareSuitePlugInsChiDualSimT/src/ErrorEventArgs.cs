/*
 * Carries a display message and, optionally, the exception behind it. InnerException stays null
 * when the one-argument constructor is used.
 */
namespace Nokia.CareSuite.PlugIns.ChiDualSimTest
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

		public string Message
		{
			get;
			private set;
		}

		public Exception InnerException
		{
			get;
			private set;
		}
	}
}
