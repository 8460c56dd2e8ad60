/*
 * Finds the data packages of a product type in the local folders, as the other product code
 * change and recovery plug-ins do.
 */
namespace Nokia.CareSuite.PlugIns.GammaRecovery.DataPackages
{
    using System.Collections.Generic;
    using System.Linq;
    using Nokia.CareSuite.DataPackages;

    /// <summary>
    /// Finds the local data packages of a product type.
    /// </summary>
    internal class LocalDataPackageAccessor
    {
        private readonly ILocalDataPackageAccess localDataPackageAccess;

        public LocalDataPackageAccessor(ILocalDataPackageAccess localDataPackageAccess)
        {
            this.localDataPackageAccess = localDataPackageAccess;
        }

        /// <summary>
        /// Gets the data packages of the product type that the variant package files in the paths describe.
        /// </summary>
        public IEnumerable<DataPackageInfo> GetDataPackages(string productType, List<string> paths)
        {
            return this.localDataPackageAccess.GetVplPathList(productType, paths).Select(vpl => new DataPackageInfo(
                productType,
                this.localDataPackageAccess.GetProductCodeFromVpl(vpl),
                this.localDataPackageAccess.GetSoftwareVersionFromVpl(vpl),
                this.localDataPackageAccess.GetVariantVersionFromVpl(vpl),
                this.localDataPackageAccess.GetVariantDescriptionFromVpl(vpl),
                vpl,
                DataPackageOnlineAvailability.Available));
        }
    }
}
