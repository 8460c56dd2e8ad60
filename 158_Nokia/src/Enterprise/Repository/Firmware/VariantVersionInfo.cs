namespace Nokia.Enterprise.Repository.Firmware
{
    /// <summary>
    /// Provides access to the information about variant version file.
    /// </summary>
    public class VariantVersionInfo
    {
        /// <summary>
        /// Retrieves variant version number
        /// </summary>
        public string VariantVersion { get; private set; }

        /// <summary>
        /// Retrieves associated software version 
        /// </summary>
        public string SoftwareVersion { get; private set; }

        /// <summary>
        /// Retrieves associated product code
        /// </summary>
        public string ProductCode { get; private set; }

        /// <summary>
        /// Constructor for VariantVersionInfo
        /// </summary>
        internal VariantVersionInfo(string variantVersion, string softwareVersion, string productCode)
        {
            this.VariantVersion = variantVersion;
            this.SoftwareVersion = softwareVersion;
            this.ProductCode = productCode;
        }
    }
}
