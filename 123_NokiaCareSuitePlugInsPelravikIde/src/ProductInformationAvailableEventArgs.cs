/*
 * Event data wrapping a ProductInfo given at construction. Its private setter stops outside code
 * from replacing it.
 */
using System;

namespace Nokia.CareSuite.PlugIns.PelravikIdentityReader
{
    internal class ProductInformationAvailableEventArgs : EventArgs
    {
        public ProductInformationAvailableEventArgs(ProductInfo productInfo)
        {
            ProductInformation = productInfo;
        }

        public ProductInfo ProductInformation { get; private set; }
    }
}
