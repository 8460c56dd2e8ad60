/*
 * Describes one variant data package: its product type and code, software and variant versions, a
 * description, the VPL path and an online availability value. All of these are fixed by the
 * constructor, because every property setter is private.
 */
namespace Nokia.CareSuite.DataPackages
{
    /// <summary>
    /// Contains information about one variant.
    /// </summary>
    public class DataPackageInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataPackageInfo"/> class.
        /// </summary>
        /// <param name="productType">Type of the product.</param>
        /// <param name="productCode">The product code.</param>
        /// <param name="softwareVersion">The software version.</param>
        /// <param name="variantVersion">The variant version.</param>
        /// <param name="variantDescription">The variant description.</param>
        /// <param name="vplPath">The VPL path.</param>
        /// <param name="onlineAvailability">The online availability.</param>
        public DataPackageInfo(
            string productType,
            string productCode,
            string softwareVersion,
            string variantVersion,
            string variantDescription,
            string vplPath,
            DataPackageOnlineAvailability onlineAvailability)
        {
            // Values are stored as given, without checks, so any string may be null or empty, and
            // code reading them must allow for that.
            this.ProductType = productType;
            this.ProductCode = productCode;
            this.SoftwareVersion = softwareVersion;
            // The assignment order differs from the parameter order, but each argument lands in
            // the property of the same name.
            this.VariantDescription = variantDescription;
            this.VariantVersion = variantVersion;
            this.VplPath = vplPath;
            // There is no equality override, so two instances holding the same values are still
            // different objects to DataPackage's change check and each raises its event.
            this.OnlineAvailability = onlineAvailability;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataPackageInfo"/> class that names only
        /// the product and its software version.
        /// </summary>
        /// <param name="productType">Type of the product.</param>
        /// <param name="productCode">The product code.</param>
        /// <param name="softwareVersion">The software version.</param>
        public DataPackageInfo(string productType, string productCode, string softwareVersion)
            : this(productType, productCode, softwareVersion, null, null, null, DataPackageOnlineAvailability.NotAvailable)
        {
        }

        /// <summary>
        /// Gets the type of the product.
        /// </summary>
        /// <value>
        /// The type of the product.
        /// </value>
        public string ProductType { get; private set; }

        /// <summary>
        /// Gets the product code.
        /// </summary>
        /// <value>
        /// The product code.
        /// </value>
        public string ProductCode { get; private set; }

        /// <summary>
        /// Gets the software version.
        /// </summary>
        /// <value>
        /// The software version.
        /// </value>
        public string SoftwareVersion { get; private set; }

        /// <summary>
        /// Gets the variant version.
        /// </summary>
        /// <value>
        /// The variant version.
        /// </value>
        public string VariantVersion { get; private set; }

        /// <summary>
        /// Gets the variant description.
        /// </summary>
        /// <value>
        /// The variant description.
        /// </value>
        public string VariantDescription { get; private set; }

        /// <summary>
        /// Gets the VPL path.
        /// </summary>
        /// <value>
        /// The VPL path.
        /// </value>
        public string VplPath { get; private set; }

        /// <summary>
        /// Gets the online availability.
        /// </summary>
        /// <value>
        /// The online availability.
        /// </value>
        public DataPackageOnlineAvailability OnlineAvailability { get; private set; }
    }
}
