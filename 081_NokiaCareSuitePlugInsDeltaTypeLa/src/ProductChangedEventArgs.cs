/*
 * Immutable pair of flags, set once in the constructor: whether a product is connected and whether
 * a data package is available.
 */
using System;

namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint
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
