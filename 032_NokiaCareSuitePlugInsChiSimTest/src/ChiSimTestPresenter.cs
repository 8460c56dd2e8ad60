/*
 * Sits between the view and the model. At construction it hides and clears the SIM panel, fills in
 * the localized texts and subscribes to the model's start, stop and error events. On start it
 * shows the SIM panel and hides the warning. On stop or error it hides the panel, shows the
 * warning with the event's message and blanks both results.
 */
namespace Nokia.CareSuite.PlugIns.ChiSimTest
{
	using System;

	public class ChiSimTestPresenter
	{
		private readonly IChiSimTestModel model;
		private readonly IChiSimTestView view;

		public ChiSimTestPresenter(IChiSimTestView view, IChiSimTestModel model)
		{
			if (view == null)
			{
				throw new ArgumentNullException("view");
			}

			if (model == null)
			{
				throw new ArgumentNullException("model");
			}

			// Both arguments are checked first, so a null argument leaves the view untouched.
			InitializeUIControlsState(view);
			LocalizeStrings(view);
			AttachModelEvents(model, view);

			this.model = model;
			this.view = view;
		}

		public void Activate()
		{
			this.model.Activate();
		}

		public void Deactivate()
		{
			this.model.Deactivate();
		}

		public void ReadSimStatus()
		{
			// Runs on the caller's thread without InvokeIfNeeded, so it relies on being called
			// from the UI thread, as the view's button click is. The test status is read and shown
			// before the presence status.
			this.view.SetSimTestStatus(this.model.ReadSimTestStatus());
			this.view.SetSimPresenceStatus(this.model.ReadSimPresenceStatus());
		}

		private static void InitializeUIControlsState(IChiSimTestView view)
		{
			view.SetWarningVisible(false);
			view.SetSimVisible(false);
			view.SetSimTestStatus(string.Empty);
			view.SetSimPresenceStatus(string.Empty);
		}

		private static void LocalizeStrings(IChiSimTestView view)
		{
			view.SetPlugInName(Properties.Resources.Feature_DisplayName);
			view.SetOverviewText(Properties.Resources.OverviewText);
			view.SetHeaderText(Properties.Resources.OverviewHeaderText);
			view.SetReadButtonText(Properties.Resources.ReadButtonText);
		}

		private static void AttachModelEvents(IChiSimTestModel model, IChiSimTestView view)
		{
			model.PlugInStarted += (sender, args) =>
				{
					// The updates are routed through InvokeIfNeeded, so they run on the view's
					// thread whichever thread raises the event.
					Utilities.InvokeIfNeeded(view, viewElement =>
						{
							viewElement.SetWarningVisible(false);
							viewElement.SetSimVisible(true);
						});
				};

			model.PlugInStopped += (sender, args) =>
				{
					Utilities.InvokeIfNeeded(view, viewElement =>
						{
							viewElement.SetSimVisible(false);
							viewElement.SetWarningVisible(true);
							viewElement.SetWarningText(args.Message);
							viewElement.SetSimTestStatus(string.Empty);
							viewElement.SetSimPresenceStatus(string.Empty);
						});
				};

			model.ErrorOccured += (sender, args) =>
				{
					Utilities.InvokeIfNeeded(view, viewElement =>
						{
							viewElement.SetSimVisible(false);
							viewElement.SetWarningVisible(true);
							viewElement.SetWarningText(args.Message);
							viewElement.SetSimTestStatus(string.Empty);
							viewElement.SetSimPresenceStatus(string.Empty);
						});
				};
		}
	}
}
