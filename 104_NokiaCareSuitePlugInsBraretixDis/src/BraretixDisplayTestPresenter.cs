/*
 * Connects the view to the model. On construction it hides the warning and pattern panels, fills
 * in localized texts, and subscribes to the model's three events; each event handler updates the
 * view through InvokeIfNeeded. Activate and Deactivate pass straight through to the model, and a
 * list selection reaches the model as the pattern's Id.
 */
using System;

using Nokia.CareSuite.PlugIns.BraretixDisplayTest.Properties;

namespace Nokia.CareSuite.PlugIns.BraretixDisplayTest
{
    public class BraretixDisplayTestPresenter
    {
        private readonly IBraretixDisplayTestModel model;

        public BraretixDisplayTestPresenter(IBraretixDisplayTestView view, IBraretixDisplayTestModel model)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            // The view is put in its hidden starting state before events are attached, so a later
            // model event is what first shows the patterns or the warning.
            InitializeUiControlsState(view);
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

        public void HandleSelectedIndexChanged(Pattern pattern)
        {
            if (pattern == null)
            {
                // Null when nothing is selected or the selected item is not a Pattern; nothing is
                // sent in that case.
                return;
            }

            model.SelectPattern(pattern.Id);
        }

        private static void InitializeUiControlsState(IBraretixDisplayTestView view)
        {
            view.SetWarningVisible(false);
            view.SetPatternsVisible(false);
        }

        private static void LocalizeStrings(IBraretixDisplayTestView view)
        {
            view.SetPlugInName(Resources.Feature_DisplayName);
            view.SetOverviewText(Resources.OverviewText);
            view.SetHeaderText(Resources.OverviewHeaderText);
        }

        private static void AttachModelEvents(IBraretixDisplayTestModel model, IBraretixDisplayTestView view)
        {
            model.DisplayTestStarted += delegate
            {
                view.InvokeIfNeeded(viewElement =>
                {
                    viewElement.SetWarningVisible(false);
                    viewElement.SetPatternsVisible(true);
                    // Re-sends the current list selection, so the screen shows it as soon as the
                    // test starts, without a new click.
                    viewElement.SelectedIndex();
                });
            };

            model.DisplayTestStopped += delegate(object sender, ErrorEventArgs args)
            {
                view.InvokeIfNeeded(viewElement =>
                {
                    viewElement.SetPatternsVisible(false);
                    viewElement.SetWarningVisible(true);
                    viewElement.SetWarningText(args.Message);
                });
            };

            model.ErrorOccurred += delegate(object sender, ErrorEventArgs args)
            {
                view.InvokeIfNeeded(viewElement =>
                {
                    // Same view outcome as a stopped test: the patterns are hidden and the event's
                    // message is shown as the warning.
                    viewElement.SetPatternsVisible(false);
                    viewElement.SetWarningVisible(true);
                    viewElement.SetWarningText(args.Message);
                });
            };
        }
    }
}
