/*
 * Translates between PapiProductMode and the product API's EnumProductState through two static
 * lookup tables, and reads or changes the connected product's state over COM. GetProductMode and
 * SetProductMode both fetch the product from IPapi and cast its state object to IProductState9
 * under a shared lock, so reads and writes on one manager do not interleave. COM failures are
 * rethrown as InvalidOperationException. InvalidateProductMode and SetProductMode raise
 * ProductModeChanged with the mode read back, after the lock has been released.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Nokia.CareSuite.ProductAdaptation;
using Properties = Nokia.CareSuite.PlugIns.PapiProductModeSelection.Properties;

using EnumProductState = Nokia.ProductApi.ProductInformation.EnumProductState;
using IProductState = Nokia.ProductApi.ProductInformation.IProductState;
using IProductState9 = Nokia.ProductApi.ProductInformation.IProductState9;

namespace Nokia.CareSuite.ProductModeManagement
{
    public sealed class PapiProductModeManager : IPapiProductModeManager
    {
        /// <summary>
        /// 60 * 1000 = 60000, the timeout handed to WaitForOnline after a state change has been
        /// started.
        /// </summary>
        private const int DefaultTimeout = 60 * 1000;

        /// <summary>
        /// Maps product state to mode; the static constructor fills it once and it is only read
        /// afterwards.
        /// </summary>
        private static readonly IDictionary<EnumProductState, PapiProductMode> productModeLookup;
        /// <summary>
        /// Reverse of productModeLookup. ServiceToneGenerator, USBMODEMODEM and USBMODESWDETM have
        /// no entry in either table.
        /// </summary>
        private static readonly IDictionary<PapiProductMode, EnumProductState> productStateLookup;

        private readonly IPapi papi;
        /// <summary>
        /// Per-instance lock that guards each fetch, cast and query sequence on the product.
        /// </summary>
        private readonly object syncRoot = new object();

        public PapiProductModeManager(IPapi papi)
        {
            if (papi == null)
            {
                throw new ArgumentNullException("papi");
            }

            this.papi = papi;
        }

        #region IPapiProductModeManager members

        public event EventHandler<PapiProductModeChangedEventArgs> ProductModeChanged;

        public PapiProductMode GetProductMode()
        {
            EnumProductState productState;
            try
            {
                Nokia.ProductApi.Product.IProduct product;
                IProductState9 productState9;
                lock (this.syncRoot)
                {
                    product = this.papi.GetProduct();
                    // Requires the state object to also implement IProductState9, the interface
                    // that exposes GetProductState, StartSetState and WaitForOnline.
                    productState9 = (IProductState9)product.ProductInformation.ProductState;
                    productState = productState9.GetProductState();
                }
            }
            catch (COMException e)
            {
                throw new InvalidOperationException(Properties.Resources.ProductModeManager_InvalidOperationException_Message_ErrorWhileReadingProductMode, e);
            }
            // Mapping happens outside the try, so only COM errors are turned into
            // InvalidOperationException; for example, PRODUCT_STATE_TEST becomes Test.
            return productModeLookup[productState];
        }

        /// <summary>
        /// Re-reads the mode and raises ProductModeChanged even when the mode is unchanged, so
        /// subscribers resync with the device.
        /// </summary>
        public PapiProductMode InvalidateProductMode()
        {
            PapiProductMode productMode = this.GetProductMode();
            this.OnProductModeChanged(new PapiProductModeChangedEventArgs(productMode));
            return productMode;
        }

        public PapiProductMode SetProductMode(PapiProductMode productMode)
        {
            // Only these four modes may be requested. Any other value, Warranty for example,
            // throws ArgumentOutOfRangeException before the product is touched.
            if (productMode != PapiProductMode.Local &&
                productMode != PapiProductMode.Normal &&
                productMode != PapiProductMode.RfInactive &&
                productMode != PapiProductMode.Test)
            {
                String message = String.Format(
                    Properties.Resources.ProductModeManager_ArgumentOutOfRangeException_Message_ArgumentOutsideOfRangeOfValidValues,
                    PapiProductMode.Local,
                    PapiProductMode.Normal,
                    PapiProductMode.RfInactive,
                    PapiProductMode.Test);
                throw new ArgumentOutOfRangeException("productMode", productMode, message);
            }

            EnumProductState productState;
            try
            {
                Nokia.ProductApi.Product.IProduct product;
                IProductState9 productState9;
                EnumProductState enumProductState;
                lock (this.syncRoot)
                {
                    product = this.papi.GetProduct();
                    productState9 = (IProductState9)product.ProductInformation.ProductState;
                    enumProductState = productStateLookup[productMode];
                    // Starts the transition, then blocks while holding the lock until
                    // WaitForOnline returns the state the product ends in. A concurrent
                    // GetProductMode on this manager waits for this to finish.
                    productState9.StartSetState(enumProductState);
                    productState = productState9.WaitForOnline(DefaultTimeout);
                }
            }
            catch (COMException e)
            {
                throw new InvalidOperationException(Properties.Resources.ProductModeManager_InvalidOperationException_Message_ErrorWhileSettingProductMode, e);
            }

            // The reported mode is the state the product came back in, which need not equal the
            // requested one; the event carries that value.
            PapiProductMode mode = productModeLookup[productState];
            OnProductModeChanged(new PapiProductModeChangedEventArgs(mode));
            return mode;
        }

        #endregion IPapiProductModeManager members

        #region Static constructors

        /// <summary>
        /// Both tables hold the same 16 pairs in opposite directions, so an edit to one must be
        /// made to the other as well.
        /// </summary>
        static PapiProductModeManager()
        {
            productModeLookup = new Dictionary<EnumProductState, PapiProductMode>
            {
                {EnumProductState.PRODUCT_STATE_ALARM, PapiProductMode.Alarm},
                {EnumProductState.PRODUCT_STATE_CHARGING, PapiProductMode.Charging},
                {EnumProductState.PRODUCT_STATE_DISCHARGING, PapiProductMode.Discharging},
                {EnumProductState.PRODUCT_STATE_IDWRITE, PapiProductMode.IdWrite},
                {EnumProductState.PRODUCT_STATE_LOCAL, PapiProductMode.Local},
                {EnumProductState.PRODUCT_STATE_NORMAL, PapiProductMode.Normal},
                {EnumProductState.PRODUCT_STATE_POWEROFF, PapiProductMode.PowerOff},
                {EnumProductState.PRODUCT_STATE_RELIABILITY, PapiProductMode.Reliability},
                {EnumProductState.PRODUCT_STATE_RFINACTIVE, PapiProductMode.RfInactive},
                {EnumProductState.PRODUCT_STATE_SELFTESTFAIL, PapiProductMode.SelftestFail},
                {EnumProductState.PRODUCT_STATE_SW_DOWNLOAD, PapiProductMode.SoftwareDownload},
                {EnumProductState.PRODUCT_STATE_SW_RESET, PapiProductMode.SoftwareReset},
                {EnumProductState.PRODUCT_STATE_TEST, PapiProductMode.Test},
                {EnumProductState.PRODUCT_STATE_TRANSITION, PapiProductMode.Transition},
                {EnumProductState.PRODUCT_STATE_UNKNOWN, PapiProductMode.Unknown},
                {EnumProductState.PRODUCT_STATE_WARRANTY, PapiProductMode.Warranty},
            };

            productStateLookup = new Dictionary<PapiProductMode, EnumProductState>
            {
                {PapiProductMode.Alarm, EnumProductState.PRODUCT_STATE_ALARM},
                {PapiProductMode.Charging, EnumProductState.PRODUCT_STATE_CHARGING},
                {PapiProductMode.Discharging, EnumProductState.PRODUCT_STATE_DISCHARGING},
                {PapiProductMode.IdWrite, EnumProductState.PRODUCT_STATE_IDWRITE},
                {PapiProductMode.Local, EnumProductState.PRODUCT_STATE_LOCAL},
                {PapiProductMode.Normal, EnumProductState.PRODUCT_STATE_NORMAL},
                {PapiProductMode.PowerOff, EnumProductState.PRODUCT_STATE_POWEROFF},
                {PapiProductMode.Reliability, EnumProductState.PRODUCT_STATE_RELIABILITY},
                {PapiProductMode.RfInactive, EnumProductState.PRODUCT_STATE_RFINACTIVE},
                {PapiProductMode.SelftestFail, EnumProductState.PRODUCT_STATE_SELFTESTFAIL},
                {PapiProductMode.SoftwareDownload, EnumProductState.PRODUCT_STATE_SW_DOWNLOAD},
                {PapiProductMode.SoftwareReset, EnumProductState.PRODUCT_STATE_SW_RESET},
                {PapiProductMode.Test, EnumProductState.PRODUCT_STATE_TEST},
                {PapiProductMode.Transition, EnumProductState.PRODUCT_STATE_TRANSITION},
                {PapiProductMode.Unknown, EnumProductState.PRODUCT_STATE_UNKNOWN},
                {PapiProductMode.Warranty, EnumProductState.PRODUCT_STATE_WARRANTY},
            };
        }

        #endregion Static constructors

        #region Event handlers
        
        private void OnProductModeChanged(PapiProductModeChangedEventArgs args)
        {
            // Copying the delegate first means that a handler removed on another thread between
            // the null check and the call cannot cause a NullReferenceException. Handlers run
            // synchronously on the caller's thread.
            EventHandler<PapiProductModeChangedEventArgs> handler = ProductModeChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        #endregion Event handlers
    }
}
