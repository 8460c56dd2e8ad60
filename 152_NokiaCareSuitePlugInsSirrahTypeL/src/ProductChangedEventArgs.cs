/*
 * Event data reporting whether a product is connected and whether a data package is available,
 * both fixed at construction.
 */
using System;

namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint
{
    internal class ProductChangedEventArgs : EventArgs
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
