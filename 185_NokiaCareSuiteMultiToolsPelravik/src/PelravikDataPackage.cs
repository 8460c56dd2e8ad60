using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Preferences;

namespace Nokia.CareSuite.MultiTools.Pelravik
{
    /// <summary>
    /// Provides access to Pelravik data packages.
    /// </summary>
    internal sealed class PelravikDataPackage : IPelravikDataPackage
    {
        private readonly ILocalDataPackageAccess localDataPackageAccess;
        private readonly IPreferencesAccessor preferenceAccessor;
        private IDataPackageChecker dataPackageChecker;

        public PelravikDataPackage(ILocalDataPackageAccess localDataPackageAccess, IPreferencesAccessor preferenceAccessor,
            IDataPackageChecker dataPackageChecker)
        {
            this.localDataPackageAccess = localDataPackageAccess;
            this.preferenceAccessor = preferenceAccessor;
            this.dataPackageChecker = dataPackageChecker;
        }

        /// <summary>
        /// Gets the data package checker.
        /// </summary>
        /// <value>The data package checker.</value>
        public IDataPackageChecker DataPackageChecker
        {
            get { return dataPackageChecker; }
        }

        /// <summary>
        /// Gets the download data package path.
        /// </summary>
        /// <value>The download data package path.</value>
        string IPelravikDataPackage.DownloadPath
        {
            get
            {
                var downloadPath = preferenceAccessor.Read<string>(Properties.Resources.DataPackagesDownloadPath);
                return downloadPath.Replace(
                    "$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
            }
        }

        /// <summary>
        /// Gets the vpl path list.
        /// </summary>
        /// <param name="productType">Type of the product.</param>
        /// <param name="productCode">The product code.</param>
        /// <returns>List of vpl file paths.</returns>
        ReadOnlyCollection<string> IPelravikDataPackage.GetVplList(string productType, string productCode)
        {
            var searchFolders = GetConvertedPaths();
            return localDataPackageAccess.GetVplPathList(productType, productCode, searchFolders);
        }

        /// <summary>
        /// Gets the software version.
        /// </summary>
        /// <param name="vplPath">The VPL path.</param>
        /// <returns>Software version.</returns>
        string IPelravikDataPackage.GetSoftwareVersion(string vplPath)
        {
            return localDataPackageAccess.GetSoftwareVersionFromVpl(vplPath);
        }

        /// <summary>
        /// Get the data package search paths.
        /// </summary>
        /// <returns>The list of paths.</returns>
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
