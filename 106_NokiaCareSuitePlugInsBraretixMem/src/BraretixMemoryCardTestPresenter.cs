/*
 * Connects the memory card view to its model without keeping a view reference. The constructor
 * puts the view into a hidden, empty state, fills in localized texts and wires handlers in both
 * directions, keeping only the model for Activate and Deactivate. A click on the read button runs
 * the switch read and then the card test, writing each result into its label. Model events switch
 * between the card panel and the warning: started shows the panel, stopped hides it and shows the
 * message, and an error shows the message and clears both results.
 */
using System;

namespace Nokia.CareSuite.PlugIns.BraretixMemoryCardTest
{
    public class BraretixMemoryCardTestPresenter
    {
        private readonly IBraretixMemoryCardTestModel model;

        public BraretixMemoryCardTestPresenter(IBraretixMemoryCardTestView view, IBraretixMemoryCardTestModel model)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            // Wiring happens here, before Activate can be called, because model.Activate raises
            // PlugInStarted or PlugInStopped synchronously and those events would otherwise be
            // missed.
            InitializeUiControlsState(view);
            LocalizeStrings(view);
            AttachViewEvents(view, model);
            AttachModelEvents(model, view);

            this.model = model;
        }

        public void Activate()
        {
            this.model.Activate();
        }

        public void Deactivate()
        {
            this.model.Deactivate();
        }

        private static void InitializeUiControlsState(IBraretixMemoryCardTestView view)
        {
            view.SetWarningVisible(false);
            view.SetMemoryCardVisible(false);
            view.SetMemoryCardTestStatus(string.Empty);
            view.SetMemoryCardSwitchStatus(string.Empty);
        }

        private static void LocalizeStrings(IBraretixMemoryCardTestView view)
        {
            view.SetPlugInName(Properties.Resources.Feature_DisplayName);
            view.SetOverviewText(Properties.Resources.OverviewText);
            view.SetHeaderText(Properties.Resources.OverviewHeaderText);
            view.SetReadButtonText(Properties.Resources.ReadButtonText);
        }

        private static void AttachViewEvents(IBraretixMemoryCardTestView view, IBraretixMemoryCardTestModel model)
        {
            view.ReadStatusClicked += delegate
            {
                // Both model calls go through InvokeIfNeeded with the view, and the switch read
                // always runs before the test. On failure each call returns an empty string, so
                // its label stays blank while ErrorOccurred shows the message.
                Utilities.InvokeIfNeeded(
                        view,
                        viewElement =>
                        {
                            // Cleanup state in view prior to getting new data.
                            viewElement.SetMemoryCardTestStatus(string.Empty);
                            viewElement.SetMemoryCardSwitchStatus(string.Empty);
                            viewElement.SetMemoryCardSwitchStatus(model.ReadSwitchStatus());
                            viewElement.SetMemoryCardTestStatus(model.TestMemoryCard());
                        });
            };
        }

        private static void AttachModelEvents(IBraretixMemoryCardTestModel model, IBraretixMemoryCardTestView view)
        {
            model.PlugInStarted += (sender, args) => Utilities.InvokeIfNeeded(
                view,
                viewElement =>
                    {
                        viewElement.SetWarningVisible(false);
                        viewElement.SetMemoryCardVisible(true);
                    });

            model.PlugInStopped += (sender, args) => Utilities.InvokeIfNeeded(
                view,
                viewElement =>
                    {
                        viewElement.SetMemoryCardVisible(false);
                        viewElement.SetWarningVisible(true);
                        viewElement.SetWarningText(args.Message);
                        viewElement.SetMemoryCardTestStatus(string.Empty);
                        viewElement.SetMemoryCardSwitchStatus(string.Empty);
                    });

            // Unlike PlugInStopped, an error leaves the card panel visible. The warning stays
            // until the next PlugInStarted hides it.
            model.ErrorOccurred += (sender, args) => Utilities.InvokeIfNeeded(
                view,
                viewElement =>
                    {
                        viewElement.SetWarningVisible(true);
                        viewElement.SetWarningText(args.Message);
                        viewElement.SetMemoryCardTestStatus(string.Empty);
                        viewElement.SetMemoryCardSwitchStatus(string.Empty);
                    });
        }
    }
}
