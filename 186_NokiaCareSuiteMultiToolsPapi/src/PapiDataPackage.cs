/*
 * Finds data package folders from application preferences and lists VPL files through
 * ILocalDataPackageAccess. In every path value read here, the literal "$(CommonApplicationData)"
 * is replaced with the machine's common application data folder. GetVpls queries each search path
 * separately and concatenates the results, while GetVplList passes the whole path list in one
 * call. It also exposes the shared CRC checker handed in by its creator.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.MultiTools.Papi.Properties;
using Nokia.CareSuite.Preferences;

namespace Nokia.CareSuite.MultiTools.Papi
{
    /// <summary>
    /// Handles data package activities for Papi based scenarios
    /// </summary>
    internal sealed class PapiDataPackage : IPapiDataPackage
    {
        private readonly ILocalDataPackageAccess localDataPackageAccess;

        private readonly IPreferencesAccessor preferenceAccessor;

        private IDataPackageChecker dataPackageChecker;

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiDataPackage"/> class.
        /// </summary>
        /// <param name="localDataPackageAccess">The local data package access.</param>
        /// <param name="preferenceAccessor">The preference accessor.</param>
        /// <param name="dataPackageChecker">File CRC checker</param>
        public PapiDataPackage(ILocalDataPackageAccess localDataPackageAccess, IPreferencesAccessor preferenceAccessor, IDataPackageChecker dataPackageChecker)
        {
            this.localDataPackageAccess = localDataPackageAccess;
            this.preferenceAccessor = preferenceAccessor;
            this.dataPackageChecker = dataPackageChecker;
        }

        public string DownloadPath
        {
            // Reads the preference on every access; nothing is cached.
            get { return GetDataPackageDownloadPath(this.preferenceAccessor); }
        }

        public IDataPackageChecker DataPackageChecker
        {
            get { return dataPackageChecker; }
        }

        public ReadOnlyCollection<string> GetVpls(string productType, string productCode)
        {
            var returnList = new List<string>();
            // Results are appended in search-path order, and a file found under two paths appears
            // twice.
            var paths = PapiDataPackage.GetDataPackageSearchPath(this.preferenceAccessor);
            foreach (var path in paths)
            {
                returnList.AddRange(this.localDataPackageAccess.GetVplPathList(productType, productCode, path));
            }
            return new ReadOnlyCollection<string>(returnList);
        }

        public string GetSoftwareVersion(string vplPath)
        {
            return localDataPackageAccess.GetSoftwareVersionFromVpl(vplPath);
        }

        public string GetDownloadPath()
        {
            var value = preferenceAccessor.Read<string>(Resources.DataPackageDownloadPath);
            // For example, "$(CommonApplicationData)\Packages" becomes the common application data
            // folder followed by \Packages; a value without the token is returned unchanged.
            return value.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }

        public IEnumerable<string> GetVplList(string productType, string productCode)
        {
            var dataPackagePaths = GetConvertedPaths();
            // How the paths are searched and merged is left to localDataPackageAccess.
            return this.localDataPackageAccess.GetVplPathList(productType, productCode, dataPackagePaths);
        }

        private static IEnumerable<string> GetDataPackageSearchPath(IPreferencesAccessor preferencesAccessor)
        {
            // ReadMany returns every configured value for the key, and each one is expanded.
            var preferenceValues = preferencesAccessor.ReadMany<string>(Resources.DataPackageSearchPath);

            var paths = new List<string>();
            foreach (var preferenceValue in preferenceValues)
            {
                paths.Add(preferenceValue.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)));
            }

            return paths;
        }

        /// <summary>
        /// Gets the data package download path.
        /// </summary>
        /// <param name="preferencesAccessor"></param>
        /// <returns>Data package download path</returns>
        private string GetDataPackageDownloadPath(IPreferencesAccessor preferencesAccessor)
        {
            var value = preferencesAccessor.Read<string>(Resources.DataPackageDownloadPath);
            return value.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }

        private IEnumerable<string> GetConvertedPaths()
        {
            // The capacity of 8 only sizes the list up front; more paths are still added.
            var dataPackagePaths = new List<string>(8);

            // This reads the key named by the literal string, not the Resources key used by
            // GetDataPackageSearchPath.
            foreach (var dataPackagesSearchPath in this.preferenceAccessor.ReadMany<string>("DataPackagesSearchPath"))
            {
                dataPackagePaths.Add(dataPackagesSearchPath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)));
            }

            return dataPackagePaths;
        }
    }
}
