using System.Collections.Generic;
using System.Collections.ObjectModel;
using Nokia.CareSuite.MultiTools.Primitives;

namespace Nokia.CareSuite.MultiTools.Papi
{
    /// <summary>
    /// Implements the <see cref="IProductInfo"/> interface for PAPI based products.
    /// </summary>
    internal sealed class PapiProductInfo : IProductInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PapiProductInfo"/> class.
        /// </summary>
        /// <param name="productCode">Product code</param>
        /// <param name="softwareVersion">Product software version.</param>
        /// <param name="softwareVersions">Available software versions</param>
        /// <param name="status">Flashing status</param>
        public PapiProductInfo(string productCode, string softwareVersion, List<DataPackageDescription> softwareVersions, SoftwareStatus status)
        {
            this.ProductCode = productCode;
            this.SoftwareVersion = softwareVersion;
            this.AvailableSoftwareVersions = softwareVersions.AsReadOnly();
            this.Status = status;
        }

        /// <summary>
        /// Gets the product code. Ex: VD6, VGW-13
        /// </summary>
        /// <value>The product code. It cannot be <see cref="string.Empty"/>.</value>
        public string ProductCode { get; private set; }

        /// <summary>
        /// Gets the product software version. Ex: Ares6W0715
        /// </summary>
        /// <value>The product software version. It cannot be <see cref="string.Empty"/>.</value>
        public string SoftwareVersion { get; private set; }

        /// <summary>
        /// Gets what would happen to the product once it is refurbished. Ex: <see cref="SoftwareStatus.Downgrade"/>
        /// </summary>
        public SoftwareStatus Status { get; private set; }

        /// <summary>
        /// Gets an array of available software versions which the product may get refurbished to.
        /// </summary>
        public ReadOnlyCollection<DataPackageDescription> AvailableSoftwareVersions { get; private set; }
    }
}
