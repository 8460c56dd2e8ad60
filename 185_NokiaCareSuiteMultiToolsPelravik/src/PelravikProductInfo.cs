using Nokia.CareSuite.MultiTools.Primitives;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.MultiTools.Pelravik
{
    internal sealed class PelravikProductInfo : IProductInfo
    {
        private readonly string productCode;
        private readonly string softwareVersion;
        private readonly SoftwareStatus status;
        private readonly ReadOnlyCollection<DataPackageDescription> availableSoftwareVersions;

        public PelravikProductInfo(string productCode, string softwareVersion, SoftwareStatus softwareStatus,
            IList<DataPackageDescription> softwareVersions)
        {
            this.productCode = productCode;
            this.softwareVersion = softwareVersion;
            status = softwareStatus;
            availableSoftwareVersions = new ReadOnlyCollection<DataPackageDescription>(softwareVersions);
        }

        /// <summary>
        /// Product info of an IMEI read: only the IMEI is known.
        /// </summary>
        public PelravikProductInfo(string imei)
            : this(null, null, SoftwareStatus.NotApplicable, new List<DataPackageDescription>())
        {
            Imei = imei;
        }

        /// <summary>
        /// Gets the IMEI read from the phone.
        /// </summary>
        public string Imei { get; private set; }

        /// <summary>
        /// Gets the product code.
        /// </summary>
        /// <value>The product code.</value>
        string IProductInfo.ProductCode
        {
            get { return productCode; }
        }

        /// <summary>
        /// Gets the software version.
        /// </summary>
        /// <value>The software version.</value>
        string IProductInfo.SoftwareVersion
        {
            get { return softwareVersion; }
        }

        /// <summary>
        /// Gets software status.
        /// </summary>
        SoftwareStatus IProductInfo.Status
        {
            get { return status; }
        }

        /// <summary>
        /// Gets the available software versions.
        /// </summary>
        /// <value>The available software versions.</value>
        ReadOnlyCollection<DataPackageDescription> IProductInfo.AvailableSoftwareVersions
        {
            get { return availableSoftwareVersions; }
        }
    }
}
