namespace Nokia.CareSuite.PlugIns.PapiPatternTest
{
    using System;
    using Nokia.CareSuite.PlugIns.PapiS40PatternTest;
    using Nokia.CareSuite.PlugIns.PapiS40PatternTest.Exceptions;
    using Nokia.CareSuite.PlugIns.PapiPatternTest.Properties;
    using Nokia.CareSuite.ProductModeManagement;

    /// <summary>
    /// Presenter class for the Papi pattern test view.
    /// </summary>
    internal sealed class PapiPatternTestPresenter : IActivatable
    {
        // Reference to the view
        private readonly IPapiPatternTestView view;

        // Reference to the model
        private readonly IPapiPatternTestModel model;

        /// <summary>
        /// Initializes a new instance of the PapiPatternTestPresenter class.
        /// </summary>
        /// <param name="view">Reference to the view.</param>
        /// <param name="model">Reference to the model.</param>
        /// <exception cref="ArgumentNullException">Thrown when an argument is null.</exception>
        public PapiPatternTestPresenter(IPapiPatternTestView view, IPapiPatternTestModel model)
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

            this.model.TestingAvailabilityChanged += this.TestingAvailabilityChanged;
            this.model.ProductChanged += this.ProductChanged;
        }

        /// <summary>
        /// Prepares for activation.
        /// </summary>
        public void Activate()
        {
            this.model.Activate();
        }

        /// <summary>
        /// Prepares for deactivation.
        /// </summary>
        public void Deactivate()
        {
            this.model.Deactivate();
        }

        /// <summary>
        /// Handles the pattern test start click.
        /// </summary>
        /// <param name="pattern">Selected pattern to be tested.</param>
        public void HandleApplyButtonClicked(Pattern pattern)
        {
            try
            {
                this.model.StartPatternTest(pattern);
            }
            catch (ArgumentNullException e)
            {
                if (e.ParamName == "pattern")
                {
                    // Show error only if pattern is missing. In any other case the argument exception is unknown
                    this.view.ShowWarningDialog(Resources.DisplayTest_PattenTestNotSelected);
                }
                else
                {
                    throw;
                }
            }
            catch (PapiException ex)
            {
                this.view.ShowWarningDialog(ex);
            }
        }

        // Handles product changed event.
        private void ProductChanged(object sender, ProductChangedEventArgs e)
        {
            // Handle situation: product not connected
            if (!e.ProductConnected)
            {
                this.view.SetViewState(ViewState.WarningWithoutProperties, Resources.DisplayTest_ProductNotConnected);
                return;
            }

            // Handle situation: product connected but data package not available
            if (!e.DataPackageAvailable)
            {
                this.ShowDataPackageNotAvailableWarning();
                return;
            }

            // Situation: all OK.
            if (e.Mode == PapiProductMode.Test)
            {
                // Product is in test mode
                this.view.SetViewState(ViewState.Normal);
            }
            else
            {
                // Product is not in test mode
                this.view.SetViewState(ViewState.Warning, Resources.DisplayTest_ChangeProductMode);
            }
        }

        // Handles testing availability changed event.
        private void TestingAvailabilityChanged(object sender, TestingAvailabilityChangedEventArgs e)
        {
            if (e.DataPackageAvailable)
            {
                // Connection is ok, logic is available.                                   
                // Update view
                if (e.IsTestMode)
                {
                    // Phone is in test mode, normal operation
                    this.view.SetViewState(ViewState.Normal);
                }
                else
                {
                    // Inform user that product mode must be changed
                    this.view.SetViewState(ViewState.Warning, Resources.DisplayTest_ChangeProductMode);
                }

                bool newValue = e.DisplayPatterns != null && e.DisplayPatterns.Count > 0;
                this.view.PatternTestAvailable = newValue;
                if (!newValue)
                {
                    // Show warning if not available
                    this.view.SetViewState(ViewState.Warning, Resources.DisplayTest_NoTestsAvailable);
                }
                else
                {
                    // Test available, update view
                    this.view.SetTestData(this.model.CreateTestData());
                }
            }
            else
            {
                // Datapackage is not available
                this.ShowDataPackageNotAvailableWarning();
            }
        }

        // Show data package not available warning
        private void ShowDataPackageNotAvailableWarning()
        {
            // Datapackage not available
            this.view.SetViewState(ViewState.WarningWithoutProperties, Resources.DisplayTest_DataPackageNotAvailable);
        }
    }
}
