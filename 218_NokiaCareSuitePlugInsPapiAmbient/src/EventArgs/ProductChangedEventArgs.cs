namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.EventArgs
{
    /// <summary>
    /// Whether a product is connected and a data package is available for it.
    /// </summary>
    internal sealed class ProductChangedEventArgs : System.EventArgs
    {
        public ProductChangedEventArgs(bool productConnected, bool dataPackageAvailable)
        {
            ProductConnected = productConnected;
            DataPackageAvailable = dataPackageAvailable;
        }

        public bool ProductConnected { get; private set; }

        public bool DataPackageAvailable { get; private set; }
    }
}
