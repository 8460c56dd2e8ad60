/*
 * Connects the view to the model. The constructor resets the view to an empty result with the
 * panels hidden. It then subscribes handlers that turn model events into view updates, marshalled
 * onto the view's thread through Utilities.InvokeIfNeeded. Activate and Deactivate pass straight
 * through to the model. PerformBarometerTest runs the read synchronously on the calling thread and
 * shows the returned string.
 */
using Nokia.CareSuite.PlugIns.ChiBarometerTest.Properties;
using System;

namespace Nokia.CareSuite.PlugIns.ChiBarometerTest
{
    public class ChiBarometerTestPresenter
    {
        private readonly IChiBarometerTestModel model;
        private readonly IChiBarometerTestView view;

        public ChiBarometerTestPresenter(
            IChiBarometerTestView view, IChiBarometerTestModel model)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            // Both calls use the parameters rather than the fields. The event lambdas capture the
            // view parameter, so they do not depend on the field assignments below.
            InitializeUIControlsState(view);
            AttachModelEvents(model, view);

            this.model = model;
            this.view = view;
        }

        public void Activate()
        {
            model.Activate();
        }

        public void Deactivate()
        {
            model.Deactivate();
        }

        public void PerformBarometerTest()
        {
            // Clears the previous result before the read. ErrorOccurred may set TestFailed during
            // the read, and the returned result then overwrites that text.
            view.SetTestResult(String.Empty);
            view.SetTestResult(model.ReadBarometerTestResult());
        }

        private static void AttachModelEvents(
            IChiBarometerTestModel model, IChiBarometerTestView view)
        {
            // Device ready: the warning is hidden and the barometer panel with the Start button is
            // shown.
            model.PlugInStarted += (sender, args) =>
            {
                Utilities.InvokeIfNeeded(
                    view,
                    (viewElement) =>
                    {
                        viewElement.SetWarningVisible(false);
                        viewElement.SetBarometerVisible(true);
                    });
            };
            // Device gone: the panel is hidden, the stop message is shown as the warning, and any
            // old result is cleared.
            model.PlugInStopped += (sender, args) =>
            {
                Utilities.InvokeIfNeeded(
                    view,
                    (viewElement) =>
                    {
                        viewElement.SetBarometerVisible(false);
                        viewElement.SetWarningVisible(true);
                        viewElement.SetWarningText(args.Message);
                        viewElement.SetTestResult(String.Empty);
                    });
            };
            // Leaves the panel's visibility unchanged, so the user can retry; only the warning
            // text and a failed result are shown.
            model.ErrorOccurred += (sender, args) =>
            {
                Utilities.InvokeIfNeeded(
                    view,
                    (viewElement) =>
                    {
                        viewElement.SetWarningVisible(true);
                        viewElement.SetWarningText(args.Message);
                        viewElement.SetTestResult(Resources.TestFailed);
                    });
            };
        }

        private void InitializeUIControlsState(IChiBarometerTestView view)
        {
            view.SetTestResult(String.Empty);
            view.SetBarometerVisible(false);
            view.SetWarningVisible(false);
        }
    }
}
