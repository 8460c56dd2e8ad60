/*
 * Carries an error message, an exception, or both to event handlers. The one-argument constructors
 * fill the other field with null or an empty string.
 */
using System;

namespace Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.Tools
{
	public class ErrorEventArgs : EventArgs
	{
		private readonly String message;
		private readonly Exception error;

		public ErrorEventArgs( String message ) : this( message, null ) { }

		public ErrorEventArgs( Exception error ) : this( String.Empty, error ) { }

		public ErrorEventArgs( String message, Exception error )
		{
			this.error = error;
			this.message = message;
		}

		public String Message
		{
			get { return message; }
		}

		public Exception Error
		{
			get { return error; }
		}
	}
}
