using System;

namespace Nokia.Fuse
{
    /// <summary>
    /// Contains Product information about a Product Unit.
    /// </summary>
    public class ProductIdentity
    {
        /// <summary>
        /// Product type.
        /// </summary>
        private readonly string productType;

        /// <summary>
        /// Product code.
        /// </summary>
        private readonly string productCode;

        /// <summary>
        /// Product name.
        /// </summary>
        private readonly string productName;

        /// <summary>
        /// Product Id.
        /// </summary>
        private readonly string productId;

        internal ProductIdentity(string productType, string productCode, string productName, string productId)
        {
           this.productType = productType;
           this.productCode = productCode;
           this.productName = productName;
           this.productId = productId;
        }

        /// <summary>
        /// Gets — Product Id. E.g, 912669, PNX5100,...
        /// </summary>
        /// <value>The product id</value>
        public string ProductId
        {
            get { return productId; }
        }

        /// <summary>
        /// Gets Product Name. Contains a friendly name.
        /// </summary>
        /// <value>The product name</value>
        public string ProductName
        {
            get { return productName; }
        }

        /// <summary>
        /// Gets Product Code. E.g, RM561.
        /// </summary>
        /// <value>The product code</value>
        public string ProductCode
        {
            get { return productCode; }
        }

        /// <summary>
        /// Gets Product Type.
        /// </summary>
        /// <value>The product type</value>
        public string ProductType
        {
            get { return productType; }
        }
    }
}
