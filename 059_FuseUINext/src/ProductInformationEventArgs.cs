/*
 * Immutable event data about a product seen on a connection: which connection, whether a product
 * is connected, its type string and the service-adapter pairing state. All values are fixed in the
 * constructor and exposed through read-only properties.
 */
using System;
using Nokia.Fuse;

namespace FuseUINext
{
    public class ProductInformationEventArgs : EventArgs
    {
        private readonly ConnectionIdentifier connectionIdentifier;
        private readonly bool isProductConnected;
        private readonly string productType;
        private readonly ServiceAdapterPairState serviceAdapterState;

        /// <summary>
        /// No argument is checked; a null identifier or product type is stored and returned as
        /// given.
        /// </summary>
        public ProductInformationEventArgs(ConnectionIdentifier connectionIdentifier, bool isProductConnected, string productType, ServiceAdapterPairState serviceAdapterState)
        {
            this.connectionIdentifier = connectionIdentifier;
            this.isProductConnected = isProductConnected;
            this.productType = productType;
            this.serviceAdapterState = serviceAdapterState;
        }

        public ServiceAdapterPairState ServiceAdapterState { get { return this.serviceAdapterState; } }

        public string ProductType { get { return this.productType; } }

        public bool IsProductConnected { get { return this.isProductConnected; } }

        public ConnectionIdentifier ConnectionIdentifier { get { return this.connectionIdentifier; } }
    }
}
