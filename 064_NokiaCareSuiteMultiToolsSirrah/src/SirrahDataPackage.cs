/*
 * Resolves data package locations from application preferences. In each path it replaces the
 * "$(CommonApplicationData)" token with the machine's common application data folder. `GetVplList`
 * expands the configured search paths this way and passes them, with the product type and code, to
 * the local data package access, which returns the matching paths.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.MultiTools.Sirrah.Properties;
using Nokia.CareSuite.Preferences;

namespace Nokia.CareSuite.MultiTools.Sirrah
{
    public class SirrahDataPackage : ISirrahDataPackage
    {
        private readonly ILocalDataPackageAccess localDataPackageAccess;
        private readonly IPreferencesAccessor preferencesAccessor;

        public SirrahDataPackage(ILocalDataPackageAccess localDataPackageAccess,
                                 IPreferencesAccessor preferencesAccessor)
        {
            this.localDataPackageAccess = localDataPackageAccess;
            this.preferencesAccessor = preferencesAccessor;
        }

        /// <summary>
        /// Recomputed on every read, so a changed preference takes effect without rebuilding the
        /// object.
        /// </summary>
        public string DownloadPath
        {
            get { return GetDataPackageDownloadPath(); }
        }

        public ReadOnlyCollection<string> GetVplList(string productType, string productCode)
        {
            var convertedSearchPaths = GetConvertedPaths();
            return localDataPackageAccess.GetVplPathList(productType, productCode, convertedSearchPaths);
        }

        private string GetDataPackageDownloadPath()
        {
            var downloadPath = preferencesAccessor.Read<string>(Resources.DataPackagesDownloadPath);
            // For example, "$(CommonApplicationData)\Packages" becomes "C:\ProgramData\Packages"
            // on a typical Windows install. A path without the token is returned unchanged.
            return downloadPath.Replace("$(CommonApplicationData)",
                                        Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }

        /// <summary>
        /// Produces one expanded path per configured search path, in the order the preferences
        /// return them.
        /// </summary>
        private IEnumerable<string> GetConvertedPaths()
        {
            var convertedPaths = new List<string>(8);
            // The search path key is a literal string, while the download path key comes from
            // `Resources`.
            foreach (var nokiaDataPackageSearchPath in preferencesAccessor.ReadMany<string>("DataPackagesSearchPath"))
            {
                convertedPaths.Add(nokiaDataPackageSearchPath.Replace("$(CommonApplicationData)",
                                                                      Environment.GetFolderPath(
                                                                          Environment.SpecialFolder.CommonApplicationData)));
            }
            return convertedPaths;
        }
    }
}
