/*
 * Finds the data packages of a product type in local folders (after the LocalDataPackageAccessor
 * of the other product code change and recovery plug-ins).
 */
using System.Collections.Generic;
using System.Linq;
using Nokia.CareSuite.DataPackages;

namespace Nokia.CareSuite.PlugIns.DeltaProductCodeChange.DataPackages
{
    /// <summary>
    /// Finds the data packages that are available locally.
    /// </summary>
    internal class LocalDataPackageAccessor
    {
        private readonly ILocalDataPackageAccess localDataPackageAccess;

        public LocalDataPackageAccessor(ILocalDataPackageAccess localDataPackageAccess)
        {
            this.localDataPackageAccess = localDataPackageAccess;
        }

        /// <summary>
        /// Gets the data packages of the product type that lie in the given folders.
        /// </summary>
        public IEnumerable<DataPackageInfo> GetDataPackages(string productType, List<string> paths)
        {
            return this.localDataPackageAccess.GetVplPathList(productType, paths).Select(vplPath => new DataPackageInfo(
                productType,
                this.localDataPackageAccess.GetProductCodeFromVpl(vplPath),
                this.localDataPackageAccess.GetSoftwareVersionFromVpl(vplPath),
                this.localDataPackageAccess.GetVariantVersionFromVpl(vplPath),
                this.localDataPackageAccess.GetVariantDescriptionFromVpl(vplPath),
                vplPath,
                DataPackageOnlineAvailability.Available));
        }
    }
}
