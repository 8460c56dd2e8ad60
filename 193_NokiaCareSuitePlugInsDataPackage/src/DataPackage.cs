/*
 * Holds the descriptive fields of one data package as read-only values set once at construction,
 * and converts them into a DataPackages.DataPackageInfo on request. The strings pass through
 * unchanged; only the online status is reduced to a two-valued availability.
 */
namespace Nokia.CareSuite.PlugIns.DataPackageAccess
{
    public class DataPackage
    {
        private readonly string productType;
        private readonly string productCode;
        private readonly string softwareVersion;
        private readonly string variantVersion;
        private readonly string variantDescription;
        private readonly string vplPath;
        /// <summary>
        /// Stored as this namespace's OnlineStatus; it is translated to the other namespace's
        /// availability type only in GetDataPackageInfo.
        /// </summary>
        private readonly OnlineStatus onlineStatus;

        /// <summary>
        /// Internal, so instances can be created only from within the same assembly. No argument is
        /// checked, so null strings are stored and later returned as null.
        /// </summary>
        internal DataPackage(string productType, string productCode, string softwareVersion,
            string variantVersion, string variantDescription, string vplPath, OnlineStatus onlineStatus)
        {
            this.productType = productType;
            this.productCode = productCode;
            this.softwareVersion = softwareVersion;
            this.variantVersion = variantVersion;
            this.variantDescription = variantDescription;
            this.vplPath = vplPath;
            this.onlineStatus = onlineStatus;
        }

        public OnlineStatus OnlineStatus
        {
            get { return onlineStatus; }
        }

        public string ProductCode
        {
            get { return productCode; }
        }

        public string ProductType
        {
            get { return productType; }
        }

        public string SoftwareVersion
        {
            get { return softwareVersion; }
        }

        public string VariantDescription
        {
            get { return variantDescription; }
        }

        public string VariantVersion
        {
            get { return variantVersion; }
        }

        public string VplPath
        {
            get { return vplPath; }
        }

        public Nokia.CareSuite.DataPackages.DataPackageInfo GetDataPackageInfo()
        {
            // Builds a new object on every call, passing the strings in constructor order. Only
            // OnlineStatus.Available maps to Available; every other OnlineStatus value becomes
            // NotAvailable.
            return new DataPackages.DataPackageInfo(productType,
                                                    productCode,
                                                    softwareVersion,
                                                    variantVersion,
                                                    variantDescription,
                                                    vplPath,
                                                    onlineStatus == OnlineStatus.Available ? DataPackages.DataPackageOnlineAvailability.Available : DataPackages.DataPackageOnlineAvailability.NotAvailable);
        }
    }
}
