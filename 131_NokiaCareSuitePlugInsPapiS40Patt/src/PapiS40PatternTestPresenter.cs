namespace Nokia.CareSuite.PlugIns.PapiS40PatternTest
{
    using System;
    using Nokia.CareSuite.PlugIns.PapiS40PatternTest.Exceptions;
    using Nokia.CareSuite.PlugIns.PapiS40PatternTest.Properties;
    using Nokia.CareSuite.ProductModeManagement;

    /// <summary>
    /// Presenter class behind the plugIn tab.
    /// </summary>
    internal sealed class PapiS40PatternTestPresenter : IActivatable
    {
        /// <summary>
        /// The view instance.
        /// </summary>
        private readonly IPapiS40PatternTestView view;

        /// <summary>
        /// The model instance.
        /// </summary>
        private readonly IPapiS40PatternTestModel model;

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiS40PatternTestPresenter"/> class.
        /// </summary>
        /// <param name="view">The view instance.</param>
        /// <param name="model">The model instance.</param>
        public PapiS40PatternTestPresenter(IPapiS40PatternTestView view, IPapiS40PatternTestModel model)
        {
            // The fields are set before the null checks; a failing check leaves no usable instance
            // anyway.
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

            model.TestingAvailabilityChanged += this.TestingAvailabilityChanged;
            model.ProductChanged += this.ProductChanged;
        }

        /// <summary>
        /// Activates this presenter instance.
        /// </summary>
        public void Activate()
        {
            this.model.Activate();
        }

        /// <summary>
        /// Deactivates this presenter instance.
        /// </summary>
        public void Deactivate()
        {
            this.model.Deactivate();
        }

        /// <summary>
        /// Handles the apply button clicked event.
        /// </summary>
        /// <param name="pattern">The selected pattern.</param>
        public void HandleApplyButtonClicked(Pattern pattern)
        {
            try
            {
                this.model.StartPatternTest(pattern);
            }
            catch (ArgumentNullException exception)
            {
                // Only a null pattern becomes the "not selected" warning; other null arguments
                // propagate unchanged.
                if (exception.ParamName == "pattern")
                {
                    this.view.ShowWarningDialog(Resources.DisplayTest_PattenTestNotSelected);
                }
                else
                {
                    throw;
                }
            }
            catch (PapiException exception)
            {
                // Only PapiException is shown as a warning; any other failure from the test
                // propagates to the caller.
                this.view.ShowWarningDialog(exception);
            }
        }

        /// <summary>
        /// Handles the Papi product changed event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event data.</param>
        private void ProductChanged(object sender, ProductChangedEventArgs e)
        {
            // A disconnected product takes priority over any mode, and the warning hides the
            // properties.
            if (!e.ProductConnected)
            {
                this.view.SetViewState(ViewState.WarningWithoutProperties, Resources.DisplayTest_ProductNotConnected);
                return;
            }

            if (e.Mode == PapiProductMode.Test)
            {
                this.view.SetViewState(ViewState.Normal);
                return;
            }

            this.view.SetViewState(ViewState.Warning, Resources.DisplayTest_ChangeProductMode);
        }

        /// <summary>
        /// Handles the testing availability change event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event data.</param>
        private void TestingAvailabilityChanged(object sender, TestingAvailabilityChangedEventArgs e)
        {
            if (e.IsTestMode)
            {
                this.view.SetViewState(ViewState.Normal);
            }
            else
            {
                this.view.SetViewState(ViewState.Warning, Resources.DisplayTest_ChangeProductMode);
            }

            // The availability depends on the patterns carried by the event, not on the test data
            // set below.
            bool patternTestAvailable = e.DisplayPatterns != null && e.DisplayPatterns.Count > 0;

            this.view.PatternTestAvailable = patternTestAvailable;

            // The test data is refreshed on every availability change, which also resets the
            // display id to 1.
            this.view.SetTestData(this.model.CreateTestData());
        }
    }
}
