using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.PapiLightTest.Exceptions;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductModeManagement;
using Nokia.CareSuite.Reporting.ActionReporting;

namespace Nokia.CareSuite.PlugIns.PapiLightTest
{
    /// <summary>
    /// Model behind the light test view: follows the product, its data package and mode, and lights
    /// the chosen light fully in white until it is stopped.
    /// </summary>
    internal sealed class PapiLightTestModel : ActionReportingModel, IPapiLightTestModel
    {
        private const int FullIntensity = 10000;

        private readonly IPapi papi;
        private readonly IDataPackage dataPackage;
        private readonly IActionReporting reportSender;
        private readonly IPapiProductModeManager productModeManager;
        private readonly IProductAccessor productAccessor;

        public PapiLightTestModel(IPapi papi, IDataPackage dataPackage, IActionReporting reportSender, IPapiProductModeManager productModeManager)
            : this(new ProductAccessor(papi), papi, dataPackage, reportSender, productModeManager)
        {
        }

        private PapiLightTestModel(IProductAccessor productAccessor, IPapi papi, IDataPackage dataPackage, IActionReporting reportSender, IPapiProductModeManager productModeManager)
            : base(productAccessor, reportSender)
        {
            this.productAccessor = productAccessor;
            this.papi = papi;
            this.dataPackage = dataPackage;
            this.reportSender = reportSender;
            this.productModeManager = productModeManager;
        }

        public event EventHandler<ProductChangedEventArgs> ProductChanged;

        public event EventHandler<TestingAvailabilityChangedEventArgs> TestingAvailabilityChanged;

        public IProductAccessor ProductAccessor
        {
            get { return productAccessor; }
        }

        public IActionReporting ReportSender
        {
            get { return reportSender; }
        }

        public void Activate()
        {
            productAccessor.StateChanged += HandleStateChanged;
            dataPackage.CurrentDataPackageChanged += HandleDataPackageChanged;
            productModeManager.ProductModeChanged += HandleProductModeChanged;
            OnChanged();
        }

        public void Deactivate()
        {
            productAccessor.StateChanged -= HandleStateChanged;
            dataPackage.CurrentDataPackageChanged -= HandleDataPackageChanged;
            productModeManager.ProductModeChanged -= HandleProductModeChanged;
            if (papi.IsReady)
            {
                try
                {
                    productAccessor.StopAllLightTests();
                }
                catch (COMException)
                {
                }
            }
        }

        public LightTestsData CreateTestData()
        {
            return new LightTestsData(productAccessor.LightTargets);
        }

        public void StartLightTest(LightTarget lightTarget)
        {
            Run(lightTarget, () => productAccessor.StartLightTest(lightTarget, FullIntensity, Color.White));
            SendSuccessfulReport(lightTarget);
        }

        public void StopLightTest(LightTarget lightTarget)
        {
            Run(lightTarget, () => productAccessor.StopLightTest(lightTarget));
        }

        public void StopAllLightTests()
        {
            try
            {
                productAccessor.StopAllLightTests();
            }
            catch (COMException error)
            {
                throw new PapiException(error.Message, error.ErrorCode, error);
            }
        }

        /// <summary>
        /// Runs a light action; a failure of the product is reported and comes as a PapiException.
        /// </summary>
        private void Run(LightTarget lightTarget, Action action)
        {
            if (lightTarget == null)
            {
                throw new ArgumentNullException("lightTarget");
            }

            try
            {
                action();
            }
            catch (COMException error)
            {
                SendFailureReport(lightTarget, error);
                throw new PapiException(error.Message, error.ErrorCode, error);
            }
        }

        private void HandleStateChanged(object sender, PapiStateChangedEventArgs e)
        {
            productAccessor.Reset();
            OnChanged();
        }

        private void HandleDataPackageChanged(object sender, DataPackageEventArgs e)
        {
            OnChanged();
        }

        private void HandleProductModeChanged(object sender, PapiProductModeChangedEventArgs e)
        {
            OnChanged();
        }

        /// <summary>
        /// Tells the product's state, and where it is ready with a data package, the testing availability.
        /// </summary>
        private void OnChanged()
        {
            var connected = papi.IsReady;
            var dataPackageAvailable = dataPackage.CurrentDataPackage != null;
            var productChanged = ProductChanged;
            if (productChanged != null)
            {
                productChanged(this, new ProductChangedEventArgs(connected, dataPackageAvailable));
            }

            var availabilityChanged = TestingAvailabilityChanged;
            if (connected && dataPackageAvailable && availabilityChanged != null)
            {
                availabilityChanged(this, new TestingAvailabilityChangedEventArgs(true, IsTestMode(), productAccessor.LightTargets));
            }
        }

        private bool IsTestMode()
        {
            try
            {
                return productModeManager.GetProductMode() == PapiProductMode.Test;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }
    }
}
