/*
 * Holds the product code, software version, status and available packages read from a device. All
 * four values are fixed at construction and are exposed only through the explicit `IProductInfo`
 * implementation.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Nokia.CareSuite.MultiTools.Primitives;

namespace Nokia.CareSuite.MultiTools.Sirrah
{
    internal sealed class SirrahProductInfo : IProductInfo
    {
        private readonly string productCode;
        private readonly string softwareVersion;
        private readonly SoftwareStatus status;
        private readonly ReadOnlyCollection<DataPackageDescription> availableSoftwareVersions;

        public SirrahProductInfo(string productCode,
                                 string softwareVersion,
                                 SoftwareStatus softwareStatus,
                                 IList<DataPackageDescription> softwareVersions)
        {
            this.productCode = productCode;
            this.softwareVersion = softwareVersion;
            status = softwareStatus;
            // `ReadOnlyCollection` wraps the given list without copying it, so later changes to
            // that list show through. A null list makes the constructor throw
            // `ArgumentNullException`.
            availableSoftwareVersions = new ReadOnlyCollection<DataPackageDescription>(softwareVersions);
        }

        #region IProductInfo

        string IProductInfo.ProductCode
        {
            get { return productCode; }
        }

        string IProductInfo.SoftwareVersion
        {
            get { return softwareVersion; }
        }

        SoftwareStatus IProductInfo.Status
        {
            get { return status; }
        }

        ReadOnlyCollection<DataPackageDescription> IProductInfo.AvailableSoftwareVersions
        {
            get { return availableSoftwareVersions; }
        }

        #endregion
    }
}
