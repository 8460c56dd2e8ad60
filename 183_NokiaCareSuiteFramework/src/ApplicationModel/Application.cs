namespace Nokia.CareSuite.Framework.ApplicationModel
{
	using System;

	using Nokia.CareSuite.Framework.ApplicationModel.Primitives;

	/// <summary>
	/// Represents the hosting application that the <see cref="IApplicationModule"/>s hook into.
	/// </summary>
	/// <remarks>
	/// Modules subscribe to the events by handler methods named "Application_" + event name.
	/// <see cref="Run"/> raises <see cref="PreCreate"/>, then <see cref="Loading"/>, then calls <see cref="RunCore"/>.
	/// </remarks>
	public class Application : IDisposable
	{
		/// <summary>
		/// Occurs before the application creates anything.
		/// </summary>
		public event EventHandler<EventArgs> PreCreate;

		/// <summary>
		/// Occurs when the application starts loading.
		/// </summary>
		public event EventHandler<EventArgs> Loading;

		/// <summary>
		/// Occurs when an error escapes the running application.
		/// </summary>
		public event EventHandler<ApplicationErrorEventArgs> Error;

		/// <summary>
		/// Gets or sets the exit code that the process reports when the application has run.
		/// </summary>
		public int ExitCode { get; set; }

		/// <summary>
		/// Gets the state of the application.
		/// </summary>
		public ApplicationState State { get; private set; }

		/// <summary>
		/// Runs the application.
		/// </summary>
		/// <remarks>
		/// An error is passed to the <see cref="Error"/> handlers; if none of them sets
		/// <see cref="ApplicationErrorEventArgs.Handled"/>, it is thrown on.
		/// </remarks>
		public void Run()
		{
			try
			{
				this.State = ApplicationState.Starting;
				this.OnEvent(this.PreCreate);
				this.OnEvent(this.Loading);

				this.State = ApplicationState.Running;
				this.RunCore();

				this.State = ApplicationState.Finished;
			}
			catch (Exception exception)
			{
				this.State = ApplicationState.Faulted;
				this.ExitCode = 1;

				ApplicationErrorEventArgs args = new ApplicationErrorEventArgs(exception);
				EventHandler<ApplicationErrorEventArgs> handler = this.Error;
				if (handler != null)
				{
					handler(this, args);
				}

				if (!args.Handled)
				{
					throw;
				}
			}
		}

		/// <summary>
		/// When overridden in a derived class, does the work of the application, for example runs its message loop.
		/// </summary>
		protected virtual void RunCore()
		{
		}

		/// <summary>
		/// Releases the resources of the application.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// When overridden in a derived class, releases the resources of the application.
		/// </summary>
		/// <param name="disposing"><see langword="true"/> when called from <see cref="Dispose()"/>.</param>
		protected virtual void Dispose(bool disposing)
		{
		}

		private void OnEvent(EventHandler<EventArgs> handler)
		{
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}
	}
}
