using System;

namespace Nokia.Fuse
{
    /// <summary>
    /// This class provides ProductIdentity information when the state of the ProductIdentity
    /// changes. An event holding the class instance is thrown when the Product Identity changes.
    /// </summary>
    public class ProductIdentityEventArgs : EventArgs
    {
        /// <summary>
        /// Connection identifier of the ProductIdentity element that had a 
        ///     ProductIdentity state change.
        /// </summary>
        private readonly ConnectionIdentifier connectionIdentifier;

        /// <summary>
        /// Information about the Product Identity.
        /// </summary>
        private readonly ProductIdentity productIdentity;

        /// <summary>
        ///     Constructor for the ProductIdentityEventArgs object.<br/>
        ///     Sets the ConnectionIdentifier and the ProductIdentity.<br/>
        /// </summary>       
        /// <param name="connectionIdentifier">Connection identifier of the ProductIdentity element that had a 
        /// ProductIdentity state change.</param>
        /// <param name="productIdentity">Information about the Product Identity.</param>
        public ProductIdentityEventArgs(ConnectionIdentifier connectionIdentifier, ProductIdentity productIdentity)
        {
            this.connectionIdentifier = connectionIdentifier;
            this.productIdentity = productIdentity;
        }

        /// <summary>
        /// Connection identifier of the Productidentity element that had a Productidentity state change.
        /// </summary>
        public ConnectionIdentifier ConnectionIdentifier
        {
            get { return connectionIdentifier; }
        }


        /// <summary>
        /// Gets the information about the Product Identity.
        /// </summary>
        /// <value>The product identity.</value>
        public ProductIdentity ProductIdentity
        {
            get { return productIdentity; }
        }
    }
}
