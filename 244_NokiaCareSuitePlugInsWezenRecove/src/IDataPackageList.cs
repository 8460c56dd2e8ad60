/*
 * Declares a list of software version items with one selected entry, accepting single or bulk
 * additions, removal that reports success, and clearing.
 */
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.WezenRecovery
{
    public interface IDataPackageList
    {
        SoftwareVersionItem SelectedDataPackage { get; }

        void KeepSelectedPackageValue();

        void SetOldSelectedPackage();

        void Add(SoftwareVersionItem dataPackage);

        void Add(IEnumerable<SoftwareVersionItem> dataPackages);

        bool Remove(SoftwareVersionItem dataPackage);

        void Clear();
    }
}
