/*
 * Connects the pattern test view to its model. It forwards activation, starts a test when the
 * apply button is clicked, and updates the view's state and warning text from the model's events.
 * The subscriptions are made in the constructor and never removed, so the view reacts to model
 * events even outside Activate and Deactivate.
 */
namespace Nokia.CareSuite.PlugIns.DracoS40PatternTest
{
    using System;

    using Nokia.Draco.Quasar.DeviceTests.DisplayTests;

    internal sealed class DracoS40PatternTestPresenter : IActivatable
    {
        private readonly IDracoS40PatternTestView view;
        private readonly IDracoS40PatternTestModel model;

        public DracoS40PatternTestPresenter(IDracoS40PatternTestView view, IDracoS40PatternTestModel model)
        {
            this.view = view;
            this.model = model;

            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            this.model.TestingAvailabilityChanged += TestingAvailabilityChanged;
            this.model.ProductChanged += ProductChanged;
        }

        public void Activate()
        {
            this.model.Activate();
        }

        public void Deactivate()
        {
            this.model.Deactivate();
        }

        public void HandleApplyButtonClicked(Pattern pattern)
        {
            try
            {
                // The warning is hidden before each attempt, so a message from an earlier failure
                // does not stay visible after a successful start.
                this.view.SetWarningVisible(false);
                this.model.StartPatternTest(pattern);
            }
            catch (ArgumentNullException exception)
            {
                // Only the model's own null-pattern check becomes a dialog. Any other
                // ArgumentNullException is rethrown.
                if (exception.ParamName == "pattern")
                {
                    this.view.ShowWarningDialog(Properties.Resources.DisplayTest_PattenTestNotSelected);
                }
                else
                {
                    throw;
                }
            }
            catch (DisplayTestException exception)
            {
                // Exceptions of any other type propagate to the caller.
                this.OnErrorOccured(exception.Message);
            }
        }

        private void OnErrorOccured(string message)
        {
            this.view.SetWarningVisible(true);
            this.view.SetWarningText(message);
        }

        private void ProductChanged(object sender, ProductChangedEventArgs e)
        {
            // Only disconnection is handled here. The connected case is shown through
            // TestingAvailabilityChanged.
            if (!e.ProductConnected)
            {
                this.view.SetViewState(ViewState.WarningWithoutProperties, Properties.Resources.DisplayTest_ProductNotConnected);
            }
        }

        private void TestingAvailabilityChanged(object sender, TestingAvailabilityChangedEventArgs e)
        {
            // A null or empty pattern collection on the event marks the test as unavailable.
            bool isPatternTestAvailable = e.DisplayPatterns != null && e.DisplayPatterns.Count > 0;
            this.view.PatternTestAvailable = isPatternTestAvailable;
            // Test data is rebuilt on every availability change, which also resets the model's
            // display Id to 1.
            this.view.SetTestData(this.model.CreateTestData());

            switch (e.AvailabilityState)
            {
                case AvailabilityState.Ok:
                    this.view.SetViewState(ViewState.Normal);
                    break;
                case AvailabilityState.Test:
                    this.view.SetViewState(
                        ViewState.Warning,
                        Properties.Resources.DisplayTest_ChangeProductModeTest);
                    break;
                case AvailabilityState.TestOrLocal:
                // Any unlisted state falls through to the generic mode-change warning, the same as
                // TestOrLocal.
                default:
                    this.view.SetViewState(
                        ViewState.Warning,
                        Properties.Resources.DisplayTest_ChangeProductMode);
                    break;
            }
        }
    }
}
