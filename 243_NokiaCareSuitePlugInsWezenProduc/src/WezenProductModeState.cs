/*
 * Reports a connected device's operating mode through the product-mode state contract. Each mode
 * query builds a fresh mode component from the factory over the device's current connection, then
 * initializes it, reads its mode as text and releases it. Readiness comes straight from the device
 * object, and its state-change events are passed on as product-mode events carrying old and new
 * readiness. The list of modes is always empty and setting a mode always throws.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Nokia.CareSuite.PlugIns.ProductModePrimitives;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Wezen;
using Nokia.Wezen.Connectivity;
using Nokia.Wezen.Product.OperatingMode;

namespace Nokia.CareSuite.PlugIns.WezenProductMode
{
    internal class WezenProductModeState : ProductModeStateBase
    {
        private readonly IWezen wezen;
        private readonly IWezenComponentsFactory componentsFactory;

        public WezenProductModeState(IWezen wezen) 
            : this(wezen, new WezenComponentsFactory())
        { }

        public WezenProductModeState(IWezen wezen, IWezenComponentsFactory componentsFactory)
        {
            if(wezen == null)
            {
                throw new ArgumentNullException("wezen");
            }
            this.wezen = wezen;
            this.componentsFactory = componentsFactory;

            // The subscription is made once here and never removed, so readiness changes are
            // raised from construction on.
            this.wezen.StateChanged += HandleStateChanged;
        }

        public override ReadOnlyCollection<string> QueryAvailableProductModes()
        {
            // Returns an empty read-only array rather than null.
            return Array.AsReadOnly(Enumerable.Empty<string>().ToArray());
        }

        public override string QueryCurrentMode()
        {
            var mode = this.componentsFactory.CreateWezenModeComponent(this.wezen.GetConnection());
            try
            {
                mode.Initialize();
                return mode.GetMode().ToString();
            }
            finally
            {
                // This runs in finally, so the component is released even when Initialize or
                // GetMode throws; no component is kept between queries.
                mode.Release();
            }
        }

        public override void SetCurrentMode(string mode)
        {
            throw new InvalidOperationException("Current product mode state is read-only.");
        }

        public override bool QueryProductModeAvailable()
        {
            return wezen.IsReady;
        }

        public override bool QueryCanChangeProductMode()
        {
            return false;
        }

        private void HandleStateChanged(object sender, WezenStateChangedEventArgs e)
        {
            OnProductModeStateChanged(new ProductModeStateEventArgs(e.OldState.IsReady, e.NewState.IsReady));
        }
    }
}
