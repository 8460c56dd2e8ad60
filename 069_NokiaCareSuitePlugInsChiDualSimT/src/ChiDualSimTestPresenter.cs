/*
 * Connects a view to a model. At construction it blanks the view's status fields, sets its
 * localized texts and subscribes to the model's events. Activation and read requests are then
 * forwarded to the model. PlugInStarted hides the warning and shows the SIM panel. PlugInStopped
 * and ErrorOccurred hide the panel, show the event message as a warning and blank all four status
 * fields. Each handler routes its view updates through Utilities.InvokeIfNeeded.
 */
namespace Nokia.CareSuite.PlugIns.ChiDualSimTest
{
	using System;

	public class ChiDualSimTestPresenter
	{
		private readonly IChiDualSimTestView view;
		private readonly IChiDualSimTestModel model;

		public ChiDualSimTestPresenter(IChiDualSimTestView view, IChiDualSimTestModel model)
		{
			if (view == null)
			{
				throw new ArgumentNullException("view");
			}

			if (model == null)
			{
				throw new ArgumentNullException("model");
			}

			// Both arguments are checked before any view call, so a null argument throws without
			// touching the view. The event lambdas capture these parameters, not the fields.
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
			// The button stays disabled for the whole read, and the old text for both slots is
			// cleared first so stale results never sit beside new ones. Both reads run
			// synchronously, one after the other.
			view.SetReadButtonEnabled(false);
			view.SetSimTestStatus(string.Empty, 1);
			view.SetSimTestStatus(string.Empty, 2);
			// Slots are numbered 1 and 2, the same numbering the view uses to choose its labels.
			view.SetSimTestStatus(this.model.ReadSimTestStatus(1), 1);
			view.SetSimTestStatus(this.model.ReadSimTestStatus(2), 2);
			view.SetReadButtonEnabled(true);
		}		

		private static void InitializeUIControlsState(IChiDualSimTestView view)
		{
			// The view starts with the SIM panel hidden; only the model's PlugInStarted event
			// reveals it.
			view.SetWarningVisible(false);
			view.SetSimVisible(false);			
			view.SetSimTestStatus(string.Empty, 1);	
			view.SetSimPresenceStatus(string.Empty, 1);
			view.SetSimTestStatus(string.Empty, 2);	
			view.SetSimPresenceStatus(string.Empty, 2);
		}

		private static void LocalizeStrings(IChiDualSimTestView view)
		{
			view.SetPlugInName(Properties.Resources.Feature_DisplayName);
			view.SetOverviewText(Properties.Resources.OverviewText);
			view.SetHeaderText(Properties.Resources.OverviewHeaderText);
			view.SetReadButtonText(Properties.Resources.ReadButtonText);
		}				

		private static void AttachModelEvents(
			IChiDualSimTestModel model,
			IChiDualSimTestView view)
		{
			model.PlugInStarted += (sender, args) =>
			{
				Utilities.InvokeIfNeeded(
					view,
					viewElement =>
					{
						viewElement.SetWarningVisible(false);
						viewElement.SetSimVisible(true);
					});
			};

			// The stop and error handlers perform the same view updates and differ only in the
			// message that arrives with the event.
			model.PlugInStopped += (sender, args) =>
			{
				Utilities.InvokeIfNeeded(
					view,
					viewElement =>
					{
						viewElement.SetSimVisible(false);
						viewElement.SetWarningVisible(true);
						viewElement.SetWarningText(args.Message);
						viewElement.SetSimTestStatus(string.Empty, 1);	
						viewElement.SetSimPresenceStatus(string.Empty, 1);
						viewElement.SetSimTestStatus(string.Empty, 2);	
						viewElement.SetSimPresenceStatus(string.Empty, 2);
					});
			};

			model.ErrorOccurred += (sender, args) =>
			{
				Utilities.InvokeIfNeeded(
					view,
					viewElement =>
					{
						viewElement.SetSimVisible(false);
						viewElement.SetWarningVisible(true);
						viewElement.SetWarningText(args.Message);
						viewElement.SetSimTestStatus(string.Empty, 1);	
						viewElement.SetSimPresenceStatus(string.Empty, 1);
						viewElement.SetSimTestStatus(string.Empty, 2);	
						viewElement.SetSimPresenceStatus(string.Empty, 2);
					});
			};
		}	
	}
}
