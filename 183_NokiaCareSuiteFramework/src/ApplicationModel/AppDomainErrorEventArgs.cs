/*
 * Carries the AppDomain and thrown object of an unhandled exception, both required non-null. Error
 * gives the object as an Exception when it is one; ErrorModule uses that to choose how the failure
 * is logged.
 */
namespace Nokia.CareSuite.Framework.ApplicationModel
{
	using System;
	using Nokia.CareSuite.Framework;
	using Nokia.CareSuite.Framework.ApplicationModel.Primitives;
	using Nokia.CareSuite.Framework.Diagnostics;

	/// <summary>
	/// Describes the information about unhandled exceptions which occurs in an instance of the <see cref="AppDomain"/>.
	/// </summary>
	public class AppDomainErrorEventArgs : EventArgs
	{
		private readonly AppDomain appDomain;
		/// <summary>
		/// Kept as object because the thrown value need not derive from Exception.
		/// </summary>
		private readonly object errorObject;

		/// <summary>
		/// Initializes a new instance of the AppDomainErrorEventArgs class.
		/// </summary>
		/// <param name="appDomain">The <see cref="AppDomain"/> in which the error occurred.</param>
		/// <param name="errorObject">An object describing the error.</param>
		/// <exception .cref="ArgumentNullException"><paramref name="appDomain"/> or <paramref name="errorObject"/> are null.</exception>
		public AppDomainErrorEventArgs(AppDomain appDomain, object errorObject)
		{
			if (appDomain == null)
			{
				throw new ArgumentNullException("appDomain");
			}
			// A null thrown object is rejected, so ErrorObject is never null even when Error is.
			if (errorObject == null)
			{
				throw new ArgumentNullException("errorObject");
			}

			this.appDomain = appDomain;
			this.errorObject = errorObject;
		}

		/// <summary>
		/// Gets the <see cref="AppDomain"/> where the error occurred.
		/// </summary>
		public AppDomain AppDomain
		{
			get { return appDomain; }
		}

		/// <summary>
		/// Gets the <see cref="Exception"/> describing the error.
		/// </summary>
		/// <remarks>Returns null if <see cref="ErrorObject"/> does not implement the Exception class.</remarks>
		public Exception Error
		{
			get
			{
				// A thrown object that is not an Exception, such as a string, yields null here
				// while ErrorObject still holds it.
				return this.errorObject as Exception;
			}
		}

		/// <summary>
		/// Gets the error object describing the error.
		/// </summary>
		public object ErrorObject
		{
			get { return errorObject; }
		}
	}
}
