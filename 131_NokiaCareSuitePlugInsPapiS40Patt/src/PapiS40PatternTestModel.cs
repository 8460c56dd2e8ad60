namespace Nokia.CareSuite.PlugIns.PapiS40PatternTest
{
    using System;
    using System.Collections.Generic;
    using Nokia.CareSuite.PlugIns.PapiS40PatternTest.Properties;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.ProductModeManagement;
    using Nokia.CareSuite.Reporting.ActionReporting;

    /// <summary>
    /// Model class behind the plugIn tab.
    /// </summary>
    internal sealed class PapiS40PatternTestModel : ActionReportingModel, IPapiS40PatternTestModel
    {
        /// <summary>
        /// The papi instance.
        /// </summary>
        private readonly IPapi papi;

        /// <summary>
        /// The product mode manager instance.
        /// </summary>
        private readonly IPapiProductModeManager productModeManager;

        /// <summary>
        /// The product accessor instance.
        /// </summary>
        private readonly IProductAccessor productAccessor;

        /// <summary>
        /// The display identifier used for the pattern test.
        /// </summary>
        private int displayId = 1;

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiS40PatternTestModel" /> class.
        /// </summary>
        /// <param name="papi">The PAPI for FmA.</param>
        /// <param name="reportSender">The report sender.</param>
        /// <param name="productModeManager">The product mode manager.</param>
        public PapiS40PatternTestModel(
            IPapi papi,
            IActionReporting reportSender,
            IPapiProductModeManager productModeManager)
            : this(papi, reportSender, productModeManager, new ProductAccessor(papi))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiS40PatternTestModel" /> class.
        /// </summary>
        /// <param name="papi">The PAPI for FmA.</param>
        /// <param name="reportSender">The report sender.</param>
        /// <param name="productModeManager">The product mode manager.</param>
        /// <param name="productAccessor">The product accessor.</param>
        public PapiS40PatternTestModel(
            IPapi papi,
            IActionReporting reportSender,
            IPapiProductModeManager productModeManager,
            IProductAccessor productAccessor)
            : base(productAccessor, reportSender)
        {
            this.papi = papi;
            this.productAccessor = productAccessor;
            this.productModeManager = productModeManager;
            // productAccessor is assigned twice; the second assignment has no effect.
            this.productAccessor = productAccessor;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiS40PatternTestModel" /> class.
        /// This constructor is used only for testing.
        /// </summary>
        /// <param name="productAccessor">The product accessor.</param>
        /// <param name="reportSender">The report sender.</param>
        public PapiS40PatternTestModel(IProductAccessor productAccessor, IActionReporting reportSender)
            : base(productAccessor, reportSender)
        {
            // papi and productModeManager stay null with this constructor, so Activate, Deactivate
            // and StartPatternTest would throw NullReferenceException.
            this.productAccessor = productAccessor;
        }

        /// <summary>
        /// Occurs when the product is changed.
        /// </summary>
        public event EventHandler<ProductChangedEventArgs> ProductChanged;

        /// <summary>
        /// Occurs when testing availability is changed.
        /// </summary>
        public event EventHandler<TestingAvailabilityChangedEventArgs> TestingAvailabilityChanged;

        /// <summary>
        /// Gets the product accessor.
        /// </summary>
        public IProductAccessor ProductAccessor
        {
            get
            {
                return this.productAccessor;
            }
        }

        /// <summary>
        /// Activates this model instance.
        /// </summary>
        public void Activate()
        {
            this.papi.StateChanged += this.HandlePapiStateChanged;

            // The current state is sent as both old and new state, so subscribers get the initial
            // connection status as if a change had just happened.
            var state = this.papi.GetState();
            var args = new PapiStateChangedEventArgs(state, state);

            // The cached patterns are cleared before handlers run, so a product that has just
            // reconnected is not served stale data.
            this.productAccessor.Reset();
            this.productAccessor.StateChanged += this.HandleProductAccessorStateChanged;
            this.productModeManager.ProductModeChanged += this.HandleProductModeChanged;

            // Availability is raised before the product-changed event, so the connection or mode
            // view state set by ProductChanged is the one that remains on screen.
            this.InvokeTestingAvailabilityChanged(this.RetrieveProductMode());
            this.HandlePapiStateChanged(this.papi, args);
        }

        /// <summary>
        /// Deactivates this model instance.
        /// </summary>
        public void Deactivate()
        {
            this.papi.StateChanged -= this.HandlePapiStateChanged;
            this.productAccessor.StateChanged -= this.HandleProductAccessorStateChanged;
            this.productModeManager.ProductModeChanged -= this.HandleProductModeChanged;
        }

        /// <summary>
        /// Creates test data for current product.
        /// </summary>
        /// <returns>The test data model.</returns>
        public PatternTestsData CreateTestData()
        {
            // Creating test data always resets the target display to the first one.
            this.displayId = 1;
            return new PatternTestsData(this.productAccessor.DisplayPatterns);
        }

        /// <summary>
        /// Starts the pattern test.
        /// </summary>
        /// <param name="pattern">The Pattern.</param>
        public void StartPatternTest(Pattern pattern)
        {
            var mode = this.RetrieveProductMode();

            // Outside service mode the call returns quietly, with no report and no exception, even
            // for a null pattern.
            if (mode != PapiProductMode.Test)
            {
                return;
            }

            if (pattern == null)
            {
                throw new ArgumentNullException("pattern");
            }

            try
            {
                this.productAccessor.StartPatternTest(pattern, this.displayId);
                this.SendSuccessfulReport(pattern);
            }
            catch (Exception exception)
            {
                this.SendFailureReport(pattern, exception);

                // The failure is reported and then rethrown, so the presenter can show a dialog
                // for PapiException.
                throw;
            }
        }

        /// <summary>
        /// Handles the PapiState changed event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The Papi event data.</param>
        private void HandleProductAccessorStateChanged(object sender, PapiStateChangedEventArgs e)
        {
            this.OnProductChanged(e.NewState.IsReady, this.RetrieveProductMode());
        }

        /// <summary>
        /// Handles the product mode changed event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The Product Mode changed event data data.</param>
        private void HandleProductModeChanged(object sender, PapiProductModeChangedEventArgs e)
        {
            this.InvokeTestingAvailabilityChanged(e.ProductMode);
        }

        /// <summary>
        /// Handles the Papi State changed event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The PAPI event data.</param>
        private void HandlePapiStateChanged(object sender, PapiStateChangedEventArgs e)
        {
            this.OnProductChanged(e.NewState.IsReady, this.RetrieveProductMode());
        }

        /// <summary>
        /// Invokes testing availability event.
        /// </summary>
        /// <param name="productMode">The product mode.</param>
        private void InvokeTestingAvailabilityChanged(PapiProductMode productMode)
        {
            // The availability event always carries null patterns, so the presenter always sets
            // PatternTestAvailable to false.
            ICollection<Pattern> patterns = null;
            var isTestMode = productMode == PapiProductMode.Test;

            this.OnTestingAvailabilityChanged(new TestingAvailabilityChangedEventArgs(isTestMode, patterns));
        }

        /// <summary>
        /// Retrieves the product mode.
        /// </summary>
        /// <returns>A PapiProductMode.</returns>
        private PapiProductMode RetrieveProductMode()
        {
            try
            {
                return this.productModeManager.GetProductMode();
            }
            catch (InvalidOperationException)
            {
                // A mode manager that cannot answer is treated as Unknown, which counts as not
                // service mode.
                return PapiProductMode.Unknown;
            }
        }

        /// <summary>
        /// Invokes the ProductChanged event.
        /// </summary>
        /// <param name="productConnected">Value indicating if product is connected or not.</param>
        /// <param name="mode">The curret product mode.</param>
        private void OnProductChanged(bool productConnected, PapiProductMode mode)
        {
            var handler = this.ProductChanged;

            if (handler != null)
            {
                handler(this, new ProductChangedEventArgs(productConnected, mode));
            }
        }

        /// <summary>
        /// Call double-checked to call other subscribers about change.
        /// </summary>
        /// <param name="args">Testing availability change event data.</param>
        private void OnTestingAvailabilityChanged(TestingAvailabilityChangedEventArgs args)
        {
            var changed = this.TestingAvailabilityChanged;
            if (changed != null)
            {
                changed(this, args);
            }
        }
    }
}
