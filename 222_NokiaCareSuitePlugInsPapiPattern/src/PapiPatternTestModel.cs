namespace Nokia.CareSuite.PlugIns.PapiPatternTest
{
    using System;
    using System.Linq;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.PlugIns.PapiS40PatternTest;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.ProductModeManagement;

    /// <summary>
    /// Model of the Papi pattern test: the test runs on a connected product with its data package
    /// selected; the patterns are shown through the product accessor of the S40 pattern test.
    /// </summary>
    internal sealed class PapiPatternTestModel : IPapiPatternTestModel
    {
        private readonly IPapi papi;
        private readonly IDataPackage dataPackage;
        private readonly IPapiProductModeManager productModeManager;
        private readonly IProductAccessor productAccessor;

        /// <summary>
        /// The display that shows the patterns: the product's first display.
        /// </summary>
        private int displayId = 1;

        public PapiPatternTestModel(IPapi papi, IDataPackage dataPackage, IPapiProductModeManager productModeManager)
        {
            this.papi = papi;
            this.dataPackage = dataPackage;
            this.productModeManager = productModeManager;
            this.productAccessor = new ProductAccessor(papi);
        }

        public event EventHandler<ProductChangedEventArgs> ProductChanged;

        public event EventHandler<TestingAvailabilityChangedEventArgs> TestingAvailabilityChanged;

        public void Activate()
        {
            this.productAccessor.Reset();
            this.productAccessor.StateChanged += this.HandleStateChanged;
            this.dataPackage.CurrentDataPackageChanged += this.HandleCurrentDataPackageChanged;
            this.productModeManager.ProductModeChanged += this.HandleProductModeChanged;
            this.Update();
        }

        public void Deactivate()
        {
            this.productAccessor.StateChanged -= this.HandleStateChanged;
            this.dataPackage.CurrentDataPackageChanged -= this.HandleCurrentDataPackageChanged;
            this.productModeManager.ProductModeChanged -= this.HandleProductModeChanged;
        }

        public PatternTestsData CreateTestData()
        {
            var displays = this.productAccessor.Displays.Select(display => new ProductDisplayInfo(display.Id, display.Width, display.Height)).ToList();
            this.displayId = displays[0].Id;
            return new PatternTestsData(displays, this.productAccessor.DisplayPatterns);
        }

        public void StartPatternTest(Pattern pattern)
        {
            if (pattern == null)
            {
                throw new ArgumentNullException("pattern");
            }

            this.productAccessor.StartPatternTest(pattern, this.displayId);
        }

        /// <summary>
        /// Tells the availability first and the product second, so that the product's state (not
        /// connected, no data package, mode) is the one that stays on the view.
        /// </summary>
        private void Update()
        {
            bool connected = this.papi.IsProductConnected;
            bool dataPackageAvailable = this.dataPackage.CurrentDataPackage != null;
            PapiProductMode mode = connected ? this.RetrieveProductMode() : PapiProductMode.Unknown;

            var availabilityChanged = this.TestingAvailabilityChanged;
            if (availabilityChanged != null)
            {
                availabilityChanged(this, new TestingAvailabilityChangedEventArgs(dataPackageAvailable, mode == PapiProductMode.Test, connected ? this.productAccessor.DisplayPatterns : null));
            }

            var productChanged = this.ProductChanged;
            if (productChanged != null)
            {
                productChanged(this, new ProductChangedEventArgs(connected, dataPackageAvailable, mode));
            }
        }

        private PapiProductMode RetrieveProductMode()
        {
            try
            {
                return this.productModeManager.GetProductMode();
            }
            catch (InvalidOperationException)
            {
                return PapiProductMode.Unknown;
            }
        }

        private void HandleStateChanged(object sender, PapiStateChangedEventArgs e)
        {
            this.Update();
        }

        private void HandleCurrentDataPackageChanged(object sender, DataPackageEventArgs e)
        {
            this.Update();
        }

        private void HandleProductModeChanged(object sender, PapiProductModeChangedEventArgs e)
        {
            this.Update();
        }
    }
}
