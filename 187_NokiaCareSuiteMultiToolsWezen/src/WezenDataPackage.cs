/*
 * The local data packages of Wezen products: the VPL files under the data package search paths
 * of the preferences, the download path, and the CRC checker of the package files.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.MultiTools.Wezen.Properties;
using Nokia.CareSuite.Preferences;

namespace Nokia.CareSuite.MultiTools.Wezen
{
    internal sealed class WezenDataPackage : IWezenDataPackage
    {
        private readonly ILocalDataPackageAccess localDataPackageAccess;
        private readonly IPreferencesAccessor preferenceAccessor;
        private readonly IDataPackageChecker dataPackageChecker;

        public WezenDataPackage(ILocalDataPackageAccess localDataPackageAccess, IPreferencesAccessor preferenceAccessor,
            IDataPackageChecker dataPackageChecker)
        {
            this.localDataPackageAccess = localDataPackageAccess;
            this.preferenceAccessor = preferenceAccessor;
            this.dataPackageChecker = dataPackageChecker;
        }

        public IDataPackageChecker DataPackageChecker
        {
            get { return dataPackageChecker; }
        }

        public string DownloadPath
        {
            get
            {
                var downloadPath = preferenceAccessor.Read<string>(Resources.DataPackagesDownloadPath);
                return downloadPath.Replace(
                    "$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
            }
        }

        public string GetVpl(string productType, string productCode, string softwareVersion)
        {
            foreach (var vplPath in GetVplList(productType, productCode))
            {
                if (string.Equals(GetSoftwareVersion(vplPath), softwareVersion, StringComparison.OrdinalIgnoreCase))
                {
                    return vplPath;
                }
            }

            return null;
        }

        public string GetSoftwareVersion(string vplPath)
        {
            return localDataPackageAccess.GetSoftwareVersionFromVpl(vplPath);
        }

        public ReadOnlyCollection<string> GetVplList(string productType, string productCode)
        {
            return localDataPackageAccess.GetVplPathList(productType, productCode, GetConvertedPaths());
        }

        private IEnumerable<string> GetConvertedPaths()
        {
            var searchPath = new List<string>(8);
            foreach (var path in preferenceAccessor.ReadMany<string>("DataPackagesSearchPath"))
            {
                searchPath.Add(path.Replace("$(CommonApplicationData)",
                                            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)));
            }
            return searchPath;
        }
    }
}
