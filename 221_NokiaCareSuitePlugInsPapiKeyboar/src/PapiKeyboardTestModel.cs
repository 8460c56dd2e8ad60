/*
 * Combines the product connection state from IPapi with the product mode from the mode manager and
 * republishes both as one ProductStateChanged event. Activate subscribes to both sources and
 * raises an initial event from the current state; Deactivate unsubscribes.
 */
using System;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductModeManagement;

namespace Nokia.CareSuite.PlugIns.PapiKeyboardTest
{
    internal class PapiKeyboardTestModel : IPapiKeyboardTestModel
    {
        private readonly IPapi papi;
        private readonly IPapiProductModeManager productModeManager;

        public PapiKeyboardTestModel(IPapi papi, IPapiProductModeManager productModeManager)
        {
            this.papi = papi;
            // The watcher is created once here and kept for the model's lifetime, across Activate
            // and Deactivate cycles.
            this.KeyboardWatcher = new KeyboardWatcher(papi);
            this.productModeManager = productModeManager;
        }

        public event EventHandler<ProductStateChangedEventArgs> ProductStateChanged;

        public KeyboardWatcher KeyboardWatcher { get; private set; }

        public void Activate()
        {
            this.papi.StateChanged += this.OnPapiStateChanged;
            this.productModeManager.ProductModeChanged +=
                this.OnProductModeChanged;

            // Passing the current state as both old and new replays it through the normal handler,
            // so listeners learn the present connection and mode at activation without waiting for
            // a change.
            PapiState papiState = this.papi.GetState();
            var args = new PapiStateChangedEventArgs(papiState, papiState);
            this.OnPapiStateChanged(this.papi, args);
        }

        public void Deactivate()
        {
            this.papi.StateChanged -= this.OnPapiStateChanged;
            this.productModeManager.ProductModeChanged -=
                this.OnProductModeChanged;
        }

        public bool IsProductConnected()
        {
            return this.papi.IsReady;
        }

        public bool IsProductInTestMode()
        {
            // An InvalidOperationException from GetProductMode leaves the mode Unknown, so the
            // answer is then false instead of an exception.
            var productMode = PapiProductMode.Unknown;
            try
            {
                productMode = this.productModeManager.GetProductMode();
            }
            catch (InvalidOperationException)
            {
                // Ignored. 
            }

            return PapiProductMode.Test == productMode;
        }

        private void OnPapiStateChanged(
            object sender,
            PapiStateChangedEventArgs e)
        {
            // Each handler takes the changed value from its own event and queries the other
            // source, so every event carries both the connection flag and the test-mode flag.
            this.OnProductStateChanged(new ProductStateChangedEventArgs(e.NewState.IsReady, this.IsProductInTestMode()));
        }

        private void OnProductModeChanged(
            object sender,
            PapiProductModeChangedEventArgs e)
        {
            this.OnProductStateChanged(new ProductStateChangedEventArgs(this.papi.IsReady, e.ProductMode == PapiProductMode.Test));
        }

        private void OnProductStateChanged(ProductStateChangedEventArgs args)
        {
            // Copying the handler first means that a handler removed on another thread between the
            // check and the call does not cause a null invocation.
            var handler = this.ProductStateChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
