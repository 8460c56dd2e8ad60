/*
 * Connects the view interface to the model. On construction it hides the warning and patterns,
 * sets the texts and subscribes to model events. Afterwards each pattern method passes one
 * DisplayPattern value to SelectPattern. Model events update the view through
 * Utilities.InvokeIfNeeded: a start shows the patterns, and a stop or error hides them and shows
 * the event's message as a warning.
 */
using System;
using Nokia.Chi.Product.UserInterface;
using Nokia.CareSuite.PlugIns.ChiDisplayTest.Properties;

namespace Nokia.CareSuite.PlugIns.ChiDisplayTest
{
    public class ChiDisplayTestPresenter
	{
		private readonly IChiDisplayTestModel model;

        public ChiDisplayTestPresenter(IChiDisplayTestView view, IChiDisplayTestModel model)
        {
            // Both arguments are checked before any view call or event subscription.
            if (view == null)
                throw new ArgumentNullException("view");

            if (model == null)
                throw new ArgumentNullException("model");

            // Hiding the warning and patterns here sets the state the view keeps until the model
            // raises its first event.
            InitializeUIControlsState(view);
            LocalizeStrings(view);

            AttachModelEvents(model, view);

            this.model = model;
        }

		public void Activate()
		{
            model.Activate();
		}

		public void Deactivate()
		{
            model.Deactivate();
		}

		public void SetAllOnPattern()
		{
            model.SelectPattern(DisplayPattern.AllOn);
		}

		public void SetAllOffPattern()
		{
            model.SelectPattern(DisplayPattern.AllOff);
		}

		public void SetChessPattern()
		{
            model.SelectPattern(DisplayPattern.ChessPattern);
		}

		public void SetRgbPattern()
		{
            model.SelectPattern(DisplayPattern.RgbPattern);
		}

        private static void InitializeUIControlsState(IChiDisplayTestView view)
        {
            view.SetWarningVisible(false);
            view.SetPatternsVisible(false);
        }

        private static void LocalizeStrings(IChiDisplayTestView view)
        {
            view.SetPlugInName(Resources.Feature_DisplayName);
            view.SetOverviewText(Resources.OverviewText);
            view.SetHeaderText(Resources.OverviewHeaderText);
        }

        private static void AttachModelEvents(IChiDisplayTestModel model, IChiDisplayTestView view)
        {
            // The order matters: the warning is hidden and the patterns shown before the initial
            // pattern is selected. In the shown view that selection checks the RGB button, which
            // sends RgbGrid straight back to the model.
            model.DisplayTestStarted += (sender, args) =>
                Utilities.InvokeIfNeeded(view, (viewElement) =>
                                                   {
                                                       viewElement.SetWarningVisible(false);
                                                       viewElement.SetPatternsVisible(true);
                                                       viewElement.SelectInitialPattern();
                                                   });

            // Stop and error are handled identically, and the warning text is whatever Message the
            // event carries.
            model.DisplayTestStopped += (sender, args) =>
                Utilities.InvokeIfNeeded(view, (viewElement) =>
                                                   {
                                                       viewElement.SetPatternsVisible(false);
                                                       viewElement.SetWarningVisible(true);
                                                       viewElement.SetWarningText(args.Message);
                                                   });

            model.ErrorOccured += (sender, args) =>
                Utilities.InvokeIfNeeded(view, (viewElement) =>
                                                   {
                                                       viewElement.SetPatternsVisible(false);
                                                       viewElement.SetWarningVisible(true);
                                                       viewElement.SetWarningText(args.Message);
                                                   });
        }
    }
}
