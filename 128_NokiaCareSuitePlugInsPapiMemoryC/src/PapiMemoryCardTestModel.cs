using System;
using System.Diagnostics.CodeAnalysis;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductModeManagement;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.ProductApi.HardwareTest;
using Nokia.ProductApi.Product;

namespace Nokia.CareSuite.PlugIns.PapiMemoryCardTest
{
    /// <summary>
    /// Arguments for ProductStateChanged event.
    /// </summary>
    public class ProductStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Creates a ProductStateChangedEventArgs instance.
        /// </summary>
        /// <param name="state">New connection state of the device</param>
        /// <param name="deviceMode">Current device mode, or failure reason in case of not connected.</param>
        public ProductStateChangedEventArgs(bool state, PapiProductMode deviceMode)
        {
            IsConnected = state;
            Mode = deviceMode;
        }

        /// <summary>
        /// Gets a value indicating whether the device is connected or not
        /// </summary>
        public bool IsConnected { get; private set; }

        /// <summary>
        /// Get or set device mode.
        /// </summary>
        public PapiProductMode Mode { get; set; }
    }

    /// <summary>
    /// PapiMemoryCardTestModel class implements and exposes functionality of the plug-in's business logic layer.
    /// </summary>
    public class PapiMemoryCardTestModel : IPapiMemoryCardTestModel
    {
        private readonly IActionReporting actionReporting;
        private readonly IPapi papi;
        private readonly IPapiProductModeManager productModeManager;
        private IProduct7 product7;

        [SuppressMessage(
            "Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1",
            Justification = "Null references are validated.")]
        [CLSCompliant(false)]
        public PapiMemoryCardTestModel(IPapi papi, IActionReporting reportSender,
                                       IPapiProductModeManager productModeManager)
        {
            if (papi == null)
            {
                throw new ArgumentNullException("papi");
            }
            if (reportSender == null)
            {
                throw new ArgumentNullException("reportSender");
            }
            if (productModeManager == null)
            {
                throw new ArgumentNullException("productModeManager");
            }

            this.papi = papi;
            actionReporting = reportSender;
            this.productModeManager = productModeManager;
        }
        
        /// <summary>
        /// Issue ProductStateChanged event to PapiMemoryCardTestView if connection established
        /// or connection lost.
        /// </summary>
        public event EventHandler<ProductStateChangedEventArgs> ProductStateChanged;

        public IActionReporting ReportSender
        {
            get { return actionReporting; }
        }

        public void Activate()
        {
            // Add an event handler to be notified of changes to the product connection state
            papi.StateChanged += HandlePapiConnectionStateChanged;
            productModeManager.ProductModeChanged += ProductModeChanged;

            PapiState currentState = papi.GetState();

            // Raise an event manually about the connection state, so
            // that the view will be updated immediately without waiting
            // for an actual state change event
            HandlePapiConnectionStateChanged(papi,
                                             new PapiStateChangedEventArgs(currentState, currentState));

            RaiseProductStateChanged(new ProductStateChangedEventArgs(currentState.IsReady, Mode()));
        }

        public void Deactivate()
        {
            // Remove an event handler so that the model will not raise
            // events anymore (the view has been destroyed)
            papi.StateChanged -= HandlePapiConnectionStateChanged;
            productModeManager.ProductModeChanged -= ProductModeChanged;

            RaiseProductStateChanged(new ProductStateChangedEventArgs(papi.IsReady, Mode()));
        }

        [CLSCompliant(false)]
        public string RunMemoryCardTest()
        {
            product7 = (IProduct7)papi.GetProduct();
            var mmcTest = product7.HardwareTest.MmcTest as IMmcTest3;
            if (mmcTest == null)
            {
                return "FAIL";
            }

            mmcTest.TestType = EnumCardTestTypes.FUNCTIONAL_TEST;

            EnumMmcTestResult testResult;
            mmcTest.RunMmcTest(0, EnumCardDriveType.CDT_SPECIFIC_DRIVE, out testResult);

            return testResult == EnumMmcTestResult.READ_OK ? "PASS" : "FAIL";
        }

        /// <summary>
        /// Handle the PAPI's connection state changes
        /// </summary>
        /// <param name="sender">Sender of the event (PAPI)</param>
        /// <param name="e">Event arguments, where e.NewState indicates the current PAPI state</param>
        private void HandlePapiConnectionStateChanged(object sender, PapiStateChangedEventArgs e)
        {
            RaiseProductStateChanged(new ProductStateChangedEventArgs(e.NewState.IsReady, Mode()));
        }

        /// <summary>
        /// Raises the ProductStateChanged event.
        /// </summary>
        /// <param name="args">Event data</param>
        private void RaiseProductStateChanged(ProductStateChangedEventArgs args)
        {
            EventHandler<ProductStateChangedEventArgs> handler = ProductStateChanged;

            if (handler != null)
            {
                handler(this, args);
            }
        }

        private void ProductModeChanged(object sender, PapiProductModeChangedEventArgs e)
        {
            RaiseProductStateChanged(new ProductStateChangedEventArgs(papi.IsReady, Mode()));
        }

        private PapiProductMode Mode()
        {
            var productMode = PapiProductMode.Unknown;

            try
            {
                productMode = productModeManager.GetProductMode();
            }
            catch (InvalidOperationException)
            {
                return productMode;
            }

            return productMode;
        }
    }
}
