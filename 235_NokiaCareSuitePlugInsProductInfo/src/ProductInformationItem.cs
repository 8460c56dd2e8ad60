namespace Nokia.CareSuite.PlugIns.ProductInfoPrimitives
{
    using System;

    /// <summary>
    /// Container class for product information item.
    /// </summary>
    public class ProductInformationItem
    {
        #region Fields

        private readonly string key;

        private readonly string value;

        private readonly Exception error;

        private readonly ProductInformationItemStatus status;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductInformationItem"/> class.
        /// </summary>
        /// <param name="key">Key of item.</param>
        /// <param name="value">Value of item.</param>
        /// <param name="error">Optional (may be <code>null</code>) exception.</param>
        public ProductInformationItem(string key, string value, Exception error)
            : this(key, value, error, ProductInformationItemStatus.None)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductInformationItem"/> class.
        /// </summary>
        /// <param name="key">Key of item.</param>
        /// <param name="value">Value of item.</param>
        /// <param name="error">Optional (may be <code>null</code>) exception.</param>
        /// <param name="status">Status of item.</param>
        public ProductInformationItem(string key, string value, Exception error, ProductInformationItemStatus status)
        {
            this.key = key;
            this.value = value;
            this.error = error;
            this.status = status;

            if (error != null)
            {
                this.status = ProductInformationItemStatus.Faulted;
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the key.
        /// </summary>
        public string Key
        {
            get
            {
                return this.key;
            }
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        public string Value
        {
            get
            {
                return this.value;
            }
        }

        /// <summary>
        /// Gets optional error.
        /// </summary>
        public Exception Error
        {
            get
            {
                return this.error;
            }
        }

        /// <summary>
        /// Gets the status.
        /// </summary>
        public ProductInformationItemStatus Status
        {
            get
            {
                return this.status;
            }
        }
        #endregion
    }
}
