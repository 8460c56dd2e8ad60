/*
 * Supplies fixed data package rules as a plug-in: older packages and duplicated paths are never
 * shown.
 */
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.PolicyForExternal
{
    [PlugIn]
    public sealed class DataPackagesPolicy : IDataPackagesPolicy
    {
        /// <summary>
        /// Settable, so a caller can override the true that the constructor sets as default.
        /// </summary>
        public bool CanUseOfflinePackagesInOnlineMode { get; set; }

        public DataPackagesPolicy()
        {
            this.CanUseOfflinePackagesInOnlineMode = true;
        }

        public bool CanShowOlderDatapackages()
        {
            return false;
        }

        public bool CanShowDuplicatedPaths()
        {
            return false;
        }
    }
}
