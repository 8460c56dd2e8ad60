/*
 * Reads the data package download path and search paths from application preferences, replacing
 * the $(CommonApplicationData) placeholder, and writes both back on request. The presenter fills
 * the view through GetDownloadPath and GetSearchPaths. It sets PreferenceChanged whenever the user
 * edits either value. SaveAllPreferences writes nothing unless that flag has been set first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.PlugIns.PreferencesEditor.Properties;


namespace Nokia.CareSuite.PlugIns.PreferencesEditor.DataPackagePreferences
{
    /// <summary>
    /// The back-end of the DataPackage Preferences view
    /// </summary>
    internal class DataPackagePreferencesModel
    {
        /// <summary>
        /// To read/write preferences
        /// </summary>
        private readonly IPreferencesAccessor preferencesAccessor;

        /// <summary>
        /// Create an instance of the DataPackage Preferences model
        /// </summary>
        /// <param name="preferencesAccessor">To read/write preferences</param>
        public DataPackagePreferencesModel(IPreferencesAccessor preferencesAccessor)
        {
            this.preferencesAccessor = preferencesAccessor;
        }

        /// <summary>
        /// PreferenceChanged is used by the SaveAllPreferences method, preferences are 
        /// not saved if this value is not true
        /// </summary>
        internal bool PreferenceChanged { get; set; }

        /// <summary>
        /// Gets the path to look for data packages from application preferences
        /// </summary>
        internal Collection<string> GetSearchPaths()
        {
            // ReadMany returns every stored search path. Each path is normalized on its own, so
            // the view shows real folders instead of the placeholder, and the stored order is
            // kept.
            ReadOnlyCollection<string> searchPath =
                      preferencesAccessor.ReadMany<string>(Resources.Preferences_DataPackagesSearchPath);
            Collection<string> pathToReturn = new Collection<string>();
            foreach (var path in searchPath)
            {
                pathToReturn.Add(NormalizePath(path));
            }
            return pathToReturn;
        }

        /// <summary>
        /// Gets the path to download data packages from application preferences
        /// </summary>
        /// <returns></returns>
        internal string GetDownloadPath()
        {
            var downloadPath = preferencesAccessor.Read<string>(Resources.Preferences_DataPackagesDownloadPath);
            return NormalizePath(downloadPath);
        }

        /// <summary>
        /// Saves all the preferences
        /// </summary>
        /// <param name="downloadPath">Download path to be saved in application preferences</param>
        /// <param name="searchPaths">Search paths to be saved in application preferences</param>
        internal void SaveAllPreferences(string downloadPath, System.Collections.Generic.IEnumerable<string> searchPaths)
        {
            // Both values are written together or not at all. They come from the view, which was
            // filled with normalized paths, so a path stored with the placeholder is written back
            // in its expanded form.
            if (PreferenceChanged)
            {
                preferencesAccessor.Write<string>(Resources.Preferences_DataPackagesDownloadPath, downloadPath);
                preferencesAccessor.WriteMany<string>(Resources.Preferences_DataPackagesSearchPath, searchPaths);
            }

        }

        /// <summary>
        /// Replace specified environment variables present in the path with 
        /// their corresponding actual path
        /// </summary>
        /// <param name="path">Path which needs to be normalized</param>
        /// <returns>Normalized path</returns>
        private static String NormalizePath(String path)
        {
            // Only this one placeholder is replaced, and the match is case-sensitive. For example,
            // where that folder is C:\ProgramData, "$(CommonApplicationData)\Packages\Products"
            // becomes "C:\ProgramData\Packages\Products". A path without the token is returned
            // unchanged. The path must not be null.
            return path.Replace(
                "$(CommonApplicationData)", 
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData));
        }

    }
}
