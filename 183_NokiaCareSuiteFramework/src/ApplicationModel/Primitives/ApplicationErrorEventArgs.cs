/*
 * Event data for an error raised while an Application runs: a required exception plus a Handled
 * flag. A handler sets Handled to true to stop the Application's own error notification.
 */
namespace Nokia.CareSuite.Framework.ApplicationModel.Primitives
{
	using System;
	using Nokia.CareSuite.Framework;

	/// <summary>
	/// Describes the error which occurred while executing an <see cref="Application"/>.
	/// </summary>
	public class ApplicationErrorEventArgs : EventArgs
	{
		/// <summary>
		/// Set once in the constructor and never null.
		/// </summary>
		private readonly Exception error;

		/// <summary>
		/// Initializes a new instance of the ApplicationErrorEventArgs class.
		/// </summary>
		/// <param name="error">Describes the error which occurred.</param>
		/// <exception .cref="ArgumentNullException"><paramref name="error"/> is null.</exception>
		public ApplicationErrorEventArgs(Exception error)
		{
			// Rejected so that handlers can read Error without checking for null.
			if (error == null)
			{
				throw new ArgumentNullException("error");
			}

			this.error = error;
		}

		/// <summary>
		/// Gets the error describing the exception which occurred.
		/// </summary>
		public Exception Error
		{
			get { return this.error; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this exception is processed.
		/// </summary>
		/// <remarks>
		/// <see langword="true"/> indicates that this exeption has been handled
		/// elsewhere, preventing any kind of user notification by the Application;
		/// <see langword="false"/> indicates that the Application should handle this
		/// exception by it's own specific strategy.
		/// </remarks>
		public bool Handled { get; set; }
	}
}
