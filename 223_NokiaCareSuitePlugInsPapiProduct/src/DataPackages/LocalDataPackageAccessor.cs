/*
 * Turns the variant package files found locally for a product type into DataPackageInfo objects.
 * GetDataPackages first asks LocalDataPackageAccess for the file paths under the given search
 * paths. It then reads product code, software version, variant version and variant description
 * from each file and marks every result as not available online.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DataPackageAccess;

namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange.DataPackages
{
    internal class LocalDataPackageAccessor
    {
        private LocalDataPackageAccess localDataPackageAccess;

        public LocalDataPackageAccessor()
        {
            this.localDataPackageAccess = new LocalDataPackageAccess();
        }

        /// <summary>
        /// An iterator: the path lookup and the file reads run only when the result is enumerated,
        /// and they run again on each new enumeration.
        /// </summary>
        public IEnumerable<DataPackageInfo> GetDataPackages(string productType, List<string> paths)
        {
            ReadOnlyCollection<string> dataPackagesFullNames = GetDataPackagesFullNames(productType, paths);
            foreach (string dataPackageFullName in dataPackagesFullNames)
            {
                yield return CreateDataPackageInfo(productType, dataPackageFullName);
            }
        }

        internal ReadOnlyCollection<string> GetDataPackagesFullNames(string productType, List<string> paths)
        {
            return localDataPackageAccess.GetVplPathList(productType, paths);
        }

        /// <summary>
        /// The product type comes from the caller rather than the file, and the file's full name is
        /// passed on into the DataPackageInfo; each field is a separate read of the same file.
        /// </summary>
        internal DataPackageInfo CreateDataPackageInfo(string productType, string dataPackageFullName)
        {
            string productCode = localDataPackageAccess.GetProductCodeFromVpl(dataPackageFullName);
            string softwareVersion = localDataPackageAccess.GetSoftwareVersionFromVpl(dataPackageFullName);
            string variantVersion = localDataPackageAccess.GetVariantVersionFromVpl(dataPackageFullName);
            string variantDescription = localDataPackageAccess.GetVariantDescriptionFromVpl(dataPackageFullName);

            return new DataPackageInfo(
                productType, productCode, softwareVersion, variantVersion, variantDescription,
                dataPackageFullName, DataPackageOnlineAvailability.NotAvailable);
        }
    }
}
