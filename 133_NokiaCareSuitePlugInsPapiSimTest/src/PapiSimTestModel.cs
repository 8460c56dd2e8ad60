/*
 * Bridges PAPI and the presenter by turning PAPI connection changes and product-mode changes into
 * one ProductStateChanged event that carries connection readiness and the current mode. It also
 * reads the pass/fail status of either SIM slot on request. Activate subscribes to both sources
 * and then pushes the current state. Deactivate unsubscribes and raises a final event. The
 * product, hardware-test and SIM-status objects are fetched again on every read and kept in
 * fields.
 */
using System;
using System.Runtime.InteropServices;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductModeManagement;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.ProductApi.HardwareTest;

namespace Nokia.CareSuite.PlugIns.PapiSimTest
{
    /// <summary>
    /// Test logic extracted from the UI.
    /// </summary>
    internal sealed class PapiSimTestModel : IPapiSimTestModel
    {
        private readonly IPapi papi;
        private readonly IActionReporting actionReporting;
        private readonly IPapiProductModeManager productModeManager;
        /// <summary>
        /// Assigned by each ReadStatus call; no other member reads these three fields.
        /// </summary>
        private Nokia.ProductApi.Product.IProduct7 product7;
        private Nokia.ProductApi.HardwareTest.IHardwareTest6 hardwareTest6;
        private Nokia.ProductApi.HardwareTest.ISimStatus4 dualSimTest;

        public PapiSimTestModel(IPapi papi, IActionReporting reportSender, IPapiProductModeManager productModeManager)
        {
            this.papi = papi;
            this.actionReporting = reportSender;
            this.productModeManager = productModeManager;
        }

        public event EventHandler<ProductStateChangedEventArgs> ProductStateChanged;

        public IActionReporting ReportSender
        {
            get { return actionReporting; }
        }

        public void Activate()
        {
            // Subscribing before reading the state means a change that lands between the two still
            // raises an event.
            papi.StateChanged += HandlePapiConnectionStateChanged;
            productModeManager.ProductModeChanged += ProductModeChanged;

            PapiState state = papi.GetState();
            // Replays the current state through the same handler as a change from the state to
            // itself, so listeners see it at once; the next statement raises the same readiness
            // again, so subscribers get the current state twice on activation.
            HandlePapiConnectionStateChanged(papi, new PapiStateChangedEventArgs(state, state));

            this.OnProductStateChanged(new ProductStateChangedEventArgs(state.IsReady, this.Mode()));

        }

        public void Deactivate()
        {
            papi.StateChanged -= HandlePapiConnectionStateChanged;
            productModeManager.ProductModeChanged -= ProductModeChanged;

            // Raised after unsubscribing, so a presenter that is still subscribed at this point
            // gets one final state.
            this.OnProductStateChanged(new ProductStateChangedEventArgs(papi.IsReady, this.Mode()));
        }

        /// <summary>
        /// Reads the sim status.
        /// </summary>
        /// <returns>Status of each SIM</returns>

        public string ReadSimStatus(uint slotNumber)
        {
            return this.ReadStatus(slotNumber);
        }


        private void HandlePapiConnectionStateChanged(object sender, PapiStateChangedEventArgs e)
        {
            this.OnProductStateChanged(new ProductStateChangedEventArgs(e.NewState.IsReady, this.Mode()));
        }

        private void OnProductStateChanged(ProductStateChangedEventArgs args)
        {
            var handler = this.ProductStateChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        private void ProductModeChanged(object sender, PapiProductModeChangedEventArgs e)
        {
            this.OnProductStateChanged(new ProductStateChangedEventArgs(this.papi.IsReady, this.Mode()));
        }

        private PapiProductMode Mode()
        {
            // Falls back to Unknown when the mode manager throws InvalidOperationException; other
            // exceptions propagate to the caller.
            var mode = PapiProductMode.Unknown;

            try
            {
                mode = productModeManager.GetProductMode();
            }
            catch (InvalidOperationException)
            {
            }

            return mode;
        }

        private string ReadStatus(uint simNumber)
        {
            // These casts run outside the try, so a product that does not expose these interfaces
            // raises an exception to the caller instead of producing a status string.
            this.product7 = (Nokia.ProductApi.Product.IProduct7)this.papi.GetProduct();
            this.hardwareTest6 = product7.HardwareTest;
            this.dualSimTest = (Nokia.ProductApi.HardwareTest.ISimStatus4)hardwareTest6.SimStatus;

            string status = string.Empty;

            try
            {
                // Slot 1 maps to INTERNAL; every other number, including 0 or 3, maps to
                // INTERNAL2.
                var simSlotNumber = (simNumber == 1) ? EnumSimSlot.EnumSimSlot_INTERNAL : EnumSimSlot.EnumSimSlot_INTERNAL2;
                var result = this.dualSimTest.GetDualSimStatus2(
                    simSlotNumber,
                    EnumSimIfType.EnumSimIfType_NL);

                // Any result other than OK, not only one specific failure value, is reported as
                // Failed.
                if (result == EnumDualSimStatus.EnumDualSimStatus_OK)
                {
                    status = "Passed";
                }
                else
                {
                    status = "Failed";
                }
            }
            catch (COMException e)
            {
                // One specific COM error code is reported as N/A; every other COMException becomes
                // a generic error text, and exceptions that are not COM exceptions are not caught
                // here.
                if (e.ErrorCode == unchecked((int)0x840F0C04))
                {
                    status = "N/A";
                }
                else
                {
                    status = "Error in reading status";
                }
            }

            return status;
        }
    }
}
