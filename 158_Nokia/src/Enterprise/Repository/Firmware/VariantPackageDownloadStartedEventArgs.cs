namespace Nokia.Enterprise.Repository.Firmware
{
	using System;

    /// <summary>
    /// Provides data for VariantPackageDownloadStarted event
    /// </summary>
    public class VariantPackageDownloadStartedEventArgs : EventArgs
    {
        private object userState;
        private string productCode;
        private string productType;

        /// <summary>
        /// The constructor for VariantPackageDownloadStartedEventArgs
        /// </summary>
        /// <param name="productCode"> fully qualified product code.</param>
        /// <param name="productType"> fully qualified product name.</param>
        /// <param name="userState"> User state.</param>
        internal VariantPackageDownloadStartedEventArgs(string productCode, string productType, object userState)
            : base()
        {
            this.userState = userState;
            this.productCode = productCode;
            this.productType = productType;
        }

        /// <summary>
        /// Gets user State for event.
        /// </summary>
        public object UserState
        {
            get { return userState; }
        }
        /// <summary>
        /// Retrieves product code.
        /// </summary>
        public string ProductCode
        {
            get { return productCode; }
        }
        /// <summary>
        /// Retrieves product name.
        /// </summary>
        public string ProductType
        {
            get { return productType; }
        }
    }
}
