namespace Nokia.CareSuite.PlugIns.PapiTouchpadCalibration
{
    using System;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.Touchpad;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.ProductModeManagement;

    /// <summary>
    /// The product, its mode and its data package for the touchpad calibration: it reports their
    /// changes as product state changes, and holds the calibrator and the configuration reader.
    /// </summary>
    internal sealed class PapiTouchpadCalibrationModel : IPapiTouchpadCalibrationModel
    {
        private readonly IPapi papi;
        private readonly IPapiProductModeManager productModeManager;

        public PapiTouchpadCalibrationModel(IPapi papi, IPapiProductModeManager productModeManager, IDataPackage dataPackage)
        {
            this.papi = papi;
            this.productModeManager = productModeManager;
            this.DataPackage = dataPackage;
            this.TouchpadCalibrator = new TouchpadCalibrator(papi);
            this.ConfigurationReader = new TouchpadConfigurationReader(papi, dataPackage);
        }

        public event EventHandler<ProductStateChangedEventArgs> ProductStateChanged;

        public TouchpadConfigurationReader ConfigurationReader { get; private set; }

        public IDataPackage DataPackage { get; private set; }

        public TouchpadCalibrator TouchpadCalibrator { get; private set; }

        public void Activate()
        {
            this.papi.StateChanged += this.OnPapiStateChanged;
            this.productModeManager.ProductModeChanged += this.OnProductModeChanged;
            this.DataPackage.CurrentDataPackageChanged += this.OnCurrentDataPackageChanged;
            this.OnProductStateChanged(new ProductStateChangedEventArgs(this.IsProductConnected(), this.IsProductInTestMode()));
        }

        public void Deactivate()
        {
            this.papi.StateChanged -= this.OnPapiStateChanged;
            this.productModeManager.ProductModeChanged -= this.OnProductModeChanged;
            this.DataPackage.CurrentDataPackageChanged -= this.OnCurrentDataPackageChanged;
        }

        public bool IsProductConnected()
        {
            return this.papi.IsReady;
        }

        public bool IsProductInTestMode()
        {
            try
            {
                return this.productModeManager.GetProductMode() == PapiProductMode.Test;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        public TouchpadSettings ReadConfiguration()
        {
            return this.ConfigurationReader.ReadConfiguration();
        }

        private void OnPapiStateChanged(object sender, PapiStateChangedEventArgs e)
        {
            this.OnProductStateChanged(new ProductStateChangedEventArgs(e.NewState.IsReady, this.IsProductInTestMode()));
        }

        private void OnProductModeChanged(object sender, PapiProductModeChangedEventArgs e)
        {
            this.OnProductStateChanged(new ProductStateChangedEventArgs(this.papi.IsReady, e.ProductMode == PapiProductMode.Test));
        }

        private void OnCurrentDataPackageChanged(object sender, DataPackageEventArgs e)
        {
            this.OnProductStateChanged(new ProductStateChangedEventArgs(this.IsProductConnected(), this.IsProductInTestMode()));
        }

        private void OnProductStateChanged(ProductStateChangedEventArgs e)
        {
            var handler = this.ProductStateChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
