/*
 * Decides which data packages are offered: offline packages in online mode, older packages and
 * packages found twice under different paths. PolicyForExternal and PolicyForInternal implement it.
 */
namespace Nokia.CareSuite.PlugIns.Policy
{
    /// <summary>
    /// Policy for showing and using data packages.
    /// </summary>
    public interface IDataPackagesPolicy
    {
        /// <summary>
        /// Gets a value indicating whether offline data packages can be used in online mode.
        /// </summary>
        bool CanUseOfflinePackagesInOnlineMode { get; }

        /// <summary>
        /// Checks if older data packages should be displayed.
        /// </summary>
        /// <returns><c>true</c> if older data packages are displayed.</returns>
        bool CanShowOlderDatapackages();

        /// <summary>
        /// Checks if duplicated custom paths should be displayed.
        /// </summary>
        /// <returns><c>true</c> if duplicated paths are displayed.</returns>
        bool CanShowDuplicatedPaths();
    }
}
