/*
 * Binds a memory card test view to its model. The constructor puts the view into a hidden, empty
 * starting state and fills in localized texts, then sends view events to model calls and model
 * events back to view updates. The presenter keeps no reference to itself; the view and model stay
 * reachable only through the lambdas attached to their events, so it lives as long as those
 * subscriptions do. Every view update made from a handler goes through Utilities.InvokeIfNeeded
 * with the view passed in.
 */
namespace Nokia.CareSuite.PlugIns.ChiMemoryCardTest
{
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.PlugIns.ChiMemoryCardTest.Properties;
    using Nokia.CareSuite.Reporting.ActionReporting;

    /// <summary>
    /// Presenter for CHI memory card test plugin view.
    /// </summary>
    public class ChiMemoryCardTestPresenter
    {
        /// <summary>
        /// Initializes a new instance of the ChiMemoryCardTestPresenter class.
        /// </summary>
        /// <param name="view">Related view.</param>
        /// <param name="model">Related model.</param>
        /// <remarks>Since ChiMemoryCardTestPresenter instances don't need to be accessed from other classes this one is not
        /// stored in a field.</remarks>
        public ChiMemoryCardTestPresenter(IChiMemoryCardTestView view, IChiMemoryCardTestModel model)
        {
            // The card area and warning start hidden with blank results, so nothing is shown until
            // the model raises PlugInStarted.
            InitializeUIControlsState(view);
            LocalizeStrings(view);
            AttachViewEvents(view, model);
            AttachModelEvents(model, view);
        }

        private static void InitializeUIControlsState(IChiMemoryCardTestView view)
        {
            view.SetWarningVisible(false);
            view.SetMemoryCardVisible(false);
            view.SetMemoryCardTestStatus(string.Empty);
            view.SetMemoryCardSwitchStatus(string.Empty);
        }

        private static void LocalizeStrings(IChiMemoryCardTestView view)
        {
            view.SetPlugInName(Resources.Feature_DisplayName);
            view.SetOverviewText(Resources.OverviewText);
            view.SetHeaderText(Resources.OverviewHeaderText);
            view.SetReadButtonText(Resources.ReadButtonText);
        }

        private static void AttachViewEvents(IChiMemoryCardTestView view, IChiMemoryCardTestModel model)
        {
            // Activating the view makes the model subscribe to CHI state changes and check the
            // current state at once, which can raise PlugInStarted or PlugInStopped before this
            // call returns.
            view.Activated += (sender, args) =>
                                  {
                                      model.Activate();
                                  };
            // Deactivating unsubscribes the model and releases its card, and the model then raises
            // PlugInStopped, which the handler below turns into the warning display.
            view.Deactivated += (sender, args) =>
                                    {
                                        model.Deactivate();
                                    };
            view.ReadStatusClicked +=
                (sender, args) =>
                Utilities.InvokeIfNeeded(view, viewElement =>
                {                    
                    // The card test runs before the switch reading, so their action reports are
                    // sent in that order; each model call returns ready-made result text.
                    viewElement.SetMemoryCardTestStatus(model.TestMemoryCard());
                    viewElement.SetMemoryCardSwitchStatus(model.ReadSwitchStatus());
                });
        }

        private static void AttachModelEvents(IChiMemoryCardTestModel model, IChiMemoryCardTestView view)
        {
            model.PlugInStarted += (sender, args) =>
                                       {
                                           Utilities.InvokeIfNeeded(view, viewElement =>
                                           {
                                               viewElement.SetWarningVisible(false);
                                               viewElement.SetMemoryCardVisible(true);
                                           });
                                       };
            // Shows the message the model supplies, which is the disconnected text when it stops,
            // and clears both results so old readings do not stay visible.
            model.PlugInStopped += (sender, args) =>
                                       {
                                           Utilities.InvokeIfNeeded(view, viewElement =>
                                           {
                                               viewElement.SetMemoryCardVisible(false);
                                               viewElement.SetWarningVisible(true);
                                               viewElement.SetWarningText(args.Message);
                                               viewElement.SetMemoryCardTestStatus(string.Empty);
                                               viewElement.SetMemoryCardSwitchStatus(string.Empty);
                                           });
                                       };
            // Makes the same view changes as for PlugInStopped; the message here is the model's
            // test-failed text, and the exception carried in args is not shown.
            model.ErrorOccured += (sender, args) =>
                                      {
                                          Utilities.InvokeIfNeeded(view, viewElement =>
                                          {
                                              viewElement.SetMemoryCardVisible(false);
                                              viewElement.SetWarningVisible(true);
                                              viewElement.SetWarningText(args.Message);
                                              viewElement.SetMemoryCardTestStatus(string.Empty);
                                              viewElement.SetMemoryCardSwitchStatus(string.Empty);
                                          });
                                      };
        }
    }
}
