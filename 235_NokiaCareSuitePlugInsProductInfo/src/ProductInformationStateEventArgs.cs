namespace Nokia.CareSuite.PlugIns.ProductInfoPrimitives
{
    using System;

    /// <summary>
    /// Contains properties for information availability changed event.
    /// </summary>
    public class ProductInformationStateEventArgs : EventArgs
    {
        #region Fields

        private readonly bool oldStateIsReady;

        private readonly bool isProductInformationAvailable;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductInformationStateEventArgs"/> class.
        /// </summary>
        /// <param name="oldStateIsReady">Old product information state.</param>
        /// <param name="currentStateIsReady">Current product information state.</param>
        public ProductInformationStateEventArgs(bool oldStateIsReady, bool currentStateIsReady)
        {
            this.oldStateIsReady = oldStateIsReady;
            this.isProductInformationAvailable = currentStateIsReady;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets a value indicating whether is product information available.
        /// </summary>
        public bool IsProductInformationAvailable
        {
            get
            {
                return this.isProductInformationAvailable;
            }
        }

        /// <summary>
        /// Gets a value indicating whether state of product information was available.
        /// </summary>
        public bool OldStateIsReady
        {
            get
            {
                return this.oldStateIsReady;
            }
        }
        #endregion
    }
}
