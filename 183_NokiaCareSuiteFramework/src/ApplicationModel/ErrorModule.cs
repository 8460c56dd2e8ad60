/*
 * Logs unhandled errors from two sources. Errors raised by the hosting application arrive through
 * the combined Application_Error handler and are passed to OnApplicationError, which does nothing
 * by default. Errors escaping the AppDomain arrive through a subscription made in InitializeCore
 * via the injected combiner. The default combiner subscribes to
 * AppDomain.CurrentDomain.UnhandledException. That handler wraps the sender and exception object
 * in AppDomainErrorEventArgs and calls OnAppDomainError, which writes an error trace. Derived
 * classes change either behaviour by overriding the two virtual methods.
 */
namespace Nokia.CareSuite.Framework.ApplicationModel
{
	using System;
	using System.ComponentModel;

	using Nokia.CareSuite.Framework;
	using Nokia.CareSuite.Framework.ApplicationModel.Internal;
	using Nokia.CareSuite.Framework.ApplicationModel.Primitives;
	using Nokia.CareSuite.Framework.Diagnostics;

	/// <summary>
	/// Handles errors which occur while running the hosting application.
	/// </summary>
	/// <threadsafety static="true" instance="false">Any instance methods are NOT thread safe.</threadsafety>
	public class ErrorModule : ApplicationModuleBase
	{
		/// <summary>
		/// Default subscription target: the current domain's UnhandledException event, which
		/// receives the module's private handler.
		/// </summary>
		private static readonly Action<UnhandledExceptionEventHandler> DefaultUnhandledExceptionEventCombiner = handler => AppDomain.CurrentDomain.UnhandledException += handler;

		/// <summary>
		/// Invoked once per Initialize call from InitializeCore; the internal constructor can
		/// replace it so the subscription goes somewhere other than the real AppDomain event.
		/// </summary>
		private readonly Action<UnhandledExceptionEventHandler> combineEvents;

		/// <summary>
		/// Initializes a new <see cref="ErrorModule"/>.
		/// </summary>
		public ErrorModule() : this(DefaultUnhandledExceptionEventCombiner)
		{
		}

		/// <summary>
		/// Initializes a new <see cref="ErrorModule"/>. Used internally for testing purposes.
		/// </summary>
		/// <param name="unhandledExceptionEventCombiner">Describes how the <seealso cref="UnhandledExceptionEventHandler"/>
		/// are combined.</param>
		internal ErrorModule(Action<UnhandledExceptionEventHandler> unhandledExceptionEventCombiner)
		{
			// Rejected here so that InitializeCore can invoke the delegate without a check.
			if (unhandledExceptionEventCombiner == null)
			{
				throw new ArgumentNullException("unhandledExceptionEventCombiner");
			}

			this.combineEvents = unhandledExceptionEventCombiner;
		}

		/// <summary>
		/// Processes an error occurred in the hosting <see cref="Application"/>. Do not call this method explicitly!
		/// </summary>
		/// <param name="sender">Event sender. This parameter won't be used.</param>
		/// <param name="args">Error event arguments. This parameter won't be used.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void Application_Error(object sender, ApplicationErrorEventArgs args)
		{
			// Drops the sender and forwards only the event arguments to the overridable hook.
			this.OnApplicationError(args);
		}

		/// <summary>
		/// Called when an unexpected error occurs in the hosting <see cref="Application"/>.
		/// </summary>
		/// <param name="args">The <see cref="ApplicationErrorEventArgs"/> describing the error.</param>
		protected internal virtual void OnApplicationError(ApplicationErrorEventArgs args)
		{
			// Do nothing here;
		}

		/// <summary>
		/// Called when an unexpected error occurs in the host's <see cref="AppDomain" />.
		/// </summary>
		/// <param name="args">The <see cref="AppDomainErrorEventArgs"/> describing the error.</param>
		protected internal virtual void OnAppDomainError(AppDomainErrorEventArgs args)
		{
            // Error is non-null only when the thrown object is an Exception; any other thrown
            // object takes the second branch and is formatted into the message as {1}.
            if (args.Error != null)
            {
                // The exception is passed to the tracer separately, and the domain's FriendlyName
                // fills {0}.
                CareSuiteTracer<ErrorModule>.WriteError(args.Error, "Unexpected error occured in application domain '{0}'.", args.AppDomain.FriendlyName);
            }
            else
            {
                // Placeholder order differs from argument order: {0} is the domain name and {1}
                // the raw error object.
                CareSuiteTracer<ErrorModule>.WriteError("Unexpected error '{1}' occured in application domain '{0}'.", args.AppDomain.FriendlyName, args.ErrorObject);
            }
		}

		/// <summary>
		/// Initializes the hosting <see cref="Application"/>.
		/// </summary>
		/// <param name="application"><see cref="Application"/> to initialize.</param>
		protected override void InitializeCore(Application application)
		{
			// Each Initialize call invokes the combiner again, so with the default combiner,
			// initializing twice subscribes the handler twice.
			this.combineEvents.Invoke(this.HandleAppDomainUnhandledException);
		}

		/// <summary>
		/// Handles the unhandled exception events of the current domain.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="args">The event arguments.</param>
		private void HandleAppDomainUnhandledException(object sender, UnhandledExceptionEventArgs args)
		{
            // The sender must be an AppDomain, or the cast throws InvalidCastException; a null
            // sender or a null ExceptionObject makes the AppDomainErrorEventArgs constructor throw
            // ArgumentNullException.
            this.OnAppDomainError(new AppDomainErrorEventArgs((AppDomain)sender, args.ExceptionObject));
		}
	}
}
