/*
 * Wraps a product API connection, a product mode manager and a data package source into one model
 * for the touch display test. It builds a touchpad watcher and a configuration reader over the
 * same product API. It also folds three separate change notifications into a single
 * ProductStateChanged event that carries a connection flag and a test-mode flag. Listeners only
 * get those notifications after Activate runs, and Activate also pushes the current state once;
 * Deactivate detaches the same three handlers.
 */
using System;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductModeManagement;
using Nokia.CareSuite.DataPackages;

namespace Nokia.CareSuite.PlugIns.PapiTouchDisplayTest
{
    /// <summary>
    /// Reads data from the product using the product API.
    /// </summary>
    internal sealed class PapiTouchDisplayTestModel : IPapiTouchDisplayTestModel, IActivatable
    {
        private readonly IPapi _papi;
        private readonly IPapiProductModeManager _productModeManager;
        private IDataPackage _dataPackage;

        public PapiTouchDisplayTestModel(IPapi papi, IPapiProductModeManager productModeManager, IDataPackage dataPackage)
        {
            _papi = papi;
            _productModeManager = productModeManager;
            _dataPackage = dataPackage;
            // Both helpers get the same product API instance; the reader also receives the data
            // package source it falls back to when a product type has no built-in layout.
            TouchpadWatcher = new TouchpadWatcher(papi);
            ConfigurationReader = new TouchpadConfigurationReader(papi, dataPackage);
        }

        public event EventHandler<ProductStateChangedEventArgs> ProductStateChanged;

        public TouchpadConfigurationReader ConfigurationReader { get; private set; }

        public TouchpadWatcher TouchpadWatcher { get; private set; }

        public void Activate()
        {
            _papi.StateChanged += OnPapiStateChanged;
            _productModeManager.ProductModeChanged += OnProductModeChanged;
            _dataPackage.CurrentDataPackageChanged += OnCurrentDataPackageChanged;
            // Replays the current state as a change whose old and new states are equal, so
            // listeners get the present connection and mode right after activation without waiting
            // for a real change.
            var state = _papi.GetState();
            var args = new PapiStateChangedEventArgs(state, state);
            OnPapiStateChanged(_papi, args);
        }

        public void Deactivate()
        {
            _papi.StateChanged -= OnPapiStateChanged;
            _productModeManager.ProductModeChanged -= OnProductModeChanged;
            _dataPackage.CurrentDataPackageChanged -= OnCurrentDataPackageChanged;
        }

        public bool IsProductConnected()
        {
            return _papi.IsReady;
        }

        public bool IsProductInTestMode()
        {
            var productMode = PapiProductMode.Unknown;
            // If the product mode manager throws InvalidOperationException, the mode stays
            // Unknown, so the method returns false instead of failing.
            try
            {
                productMode = _productModeManager.GetProductMode();
            }
            catch (InvalidOperationException)
            {
            }

            return PapiProductMode.Test == productMode;
        }

        public TouchpadSettings ReadTouchpadSettings()
        {
            return ConfigurationReader.CreateSettings();
        }

        private void OnPapiStateChanged(object sender, PapiStateChangedEventArgs e)
        {
            OnProductStateChanged(new ProductStateChangedEventArgs(e.NewState.IsReady, IsProductInTestMode()));
        }

        private void OnProductModeChanged(object sender, PapiProductModeChangedEventArgs e)
        {
            // Takes the test-mode flag from the event's own mode value rather than querying the
            // manager again.
            OnProductStateChanged(new ProductStateChangedEventArgs(_papi.IsReady, (PapiProductMode.Test == e.ProductMode)));
        }

        private void OnCurrentDataPackageChanged(object sender, DataPackageEventArgs dataPackageEventArgs)
        {
            OnProductStateChanged(new ProductStateChangedEventArgs(IsProductConnected(), IsProductInTestMode()));
        }

        private void OnProductStateChanged(ProductStateChangedEventArgs args)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot turn the invocation into a null call.
            EventHandler<ProductStateChangedEventArgs> handler = ProductStateChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
