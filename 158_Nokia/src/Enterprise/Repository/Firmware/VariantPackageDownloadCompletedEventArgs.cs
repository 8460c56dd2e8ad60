#pragma warning disable 1591

namespace Nokia.Enterprise.Repository.Firmware
{
    using System.ComponentModel;

    /// <summary>
    /// Contains information of asynchronously completed download operations.
    /// </summary>
    public class VariantPackageDownloadCompletedEventArgs : AsyncCompletedEventArgs
    {        
        private VariantPackageInfo variantPackage;

        private string vplLocalFileName;

        internal VariantPackageDownloadCompletedEventArgs(
            VariantPackageInfo variantPackage,
            string vplLocalFileName,
            bool cancelled,
            object userState)
            : base(null, cancelled, userState)
        {
            this.variantPackage = variantPackage;
            this.vplLocalFileName = vplLocalFileName;
        }

        /// <summary>
        /// Gets the variant package that was downloaded.
        /// </summary>
        public VariantPackageInfo VariantPackage
        {
            get
            {
                return this.variantPackage;
            }
        }

        /// <summary>
        /// Gets the local file name of the variant package that was downloaded.
        /// </summary>
        public string VplLocalFileName
        {
            get
            {
                return this.vplLocalFileName;
            }
        }
    }
}
