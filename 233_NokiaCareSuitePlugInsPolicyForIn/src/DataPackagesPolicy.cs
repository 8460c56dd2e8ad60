using System.ComponentModel.Composition;
using Nokia.CareSuite.PlugIns.Policy;

namespace Nokia.CareSuite.PlugIns.PolicyForInternal
{
    [Export(typeof(IDataPackagesPolicy))]
    public sealed class DataPackagesPolicy : IDataPackagesPolicy
    {
        /// <summary>
        /// Checks if Older product information data should be displayed.
        /// </summary>
        /// <returns> Always returns true. </returns>
        public bool CanShowOlderDatapackages()
        {
            return true;
        }

        /// <summary>
        /// Checks if duplicated custom paths should be displayed.
        /// </summary>
        /// <returns>Always returns true. </returns>
        public bool CanShowDuplicatedPaths()
        {
            return true;
        }

        /// <summary>
        /// Checks if offline data packages can be used internal mode.
        /// </summary>
        /// <returns>True if offline data packages can be used in internal mode.</returns>
        public bool CanUseOfflinePackagesInOnlineMode { get; set; }

        public DataPackagesPolicy()
        {
            CanUseOfflinePackagesInOnlineMode = true;
        }
    }
}
