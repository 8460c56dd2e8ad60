/*
 * Base for add-on modules that hook into a hosting Application. Initialize checks the application
 * and, in Automatic mode, first combines the application's events with this module's handler
 * methods. It then stores the application and calls the InitializeCore hook, which derived modules
 * override. The combining uses an EventCombiner built around a fixed method-name prefix.
 */
namespace Nokia.CareSuite.Framework.ApplicationModel.Primitives
{
	using System;

	using Nokia.CareSuite.Framework;
	using Nokia.CareSuite.Framework.ApplicationModel;
	using Nokia.CareSuite.Framework.ApplicationModel.Internal;

	/// <summary>
	/// Base class for <see cref="IApplicationModule"/>.
	/// </summary>
	public abstract class ApplicationModuleBase : IApplicationModule
	{
		/// <summary>
		/// Name prefix given to every EventCombiner; module handler methods carry it, as
		/// ErrorModule.Application_Error does.
		/// </summary>
		private const string EventHandlerNamePrefix = "Application_";
		/// <summary>
		/// Fixed at construction; only EventCombineMode.Automatic makes Initialize combine events,
		/// and any other mode skips that step.
		/// </summary>
		private readonly EventCombineMode combineMode;
		/// <summary>
		/// Null until Initialize has passed its null check and combining, so the Application
		/// property is already set when InitializeCore runs.
		/// </summary>
		private Application application;

		/// <summary>
		/// Initializes a new <see cref="ApplicationModuleBase"/>.
		/// </summary>
		/// <remarks>This constructor is semantically euqual to ApplicationModuleBase(EventCombineMode.Automatic).</remarks>
		protected ApplicationModuleBase() : this(EventCombineMode.Automatic)	{}

		/// <summary>
		/// Initializes a new <see cref="ApplicationModuleBase"/>.
		/// </summary>
		/// <param name="combineMode">Specifies how the events from the Application are combined. </param>
		protected ApplicationModuleBase(EventCombineMode combineMode)
		{
			this.combineMode = combineMode;
		}

		/// <summary>
		/// Gets the <see cref = "Application" /> hosting this module.
		/// </summary>
		public Application Application
		{
			get { return application; }
		}

		/// <summary>
		/// Initializes the specified <see cref="Application"/>.
		/// </summary>
		/// <param name="application"><see cref="Application"/> to initialize.</param>
		/// <exception cref="ArgumentNullException"><paramref name="application"/> is null.</exception>
		public void Initialize(Application application)
		{
			if (application == null)
			{
				throw new ArgumentNullException("application");
			}

			// Events are combined before the module records the application, so if combining
			// throws, Application stays null and InitializeCore never runs.
			if (combineMode == EventCombineMode.Automatic)
			{
				this.CombineEvents(application);
			}

			this.application = application;
			this.InitializeCore(application);
		}

		/// <summary>
		/// Gets the <see cref="EventCombiner"/> which can be used to setup the combining strategy for events from the hosting application.
		/// </summary>
		/// <returns>The <see cref="EventCombiner"/> used to combine hosting events with module event handlers.</returns>
		internal EventCombiner GetEventCombiner()
		{
			// Builds a new combiner on every call; nothing is cached between calls.
			return new EventCombiner(EventHandlerNamePrefix);
		}

		/// <summary>
		/// When overriden in a derived class, initializes the specified <see cref="Application"/>.
		/// </summary>
		/// <param name="application"><see cref="Application"/> to initialize.</param>
		protected virtual void InitializeCore(Application application)
		{
		}

		private void CombineEvents(Application application)
		{
			EventCombiner eventCombiner = this.GetEventCombiner();
			// Pairs the application's events with the handlers found on this module instance.
			eventCombiner.Combine(application, this);
		}
	}
}
