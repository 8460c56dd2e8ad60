using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.PelravikRecovery
{
    /// <summary>
    /// The data packages that a grid lists, and the one selected in it.
    /// </summary>
    internal interface IDataPackageList
    {
        SoftwareVersionItem SelectedDataPackage { get; }

        void Add(SoftwareVersionItem dataPackage);

        void Add(IEnumerable<SoftwareVersionItem> dataPackages);

        void Clear();
    }
}
