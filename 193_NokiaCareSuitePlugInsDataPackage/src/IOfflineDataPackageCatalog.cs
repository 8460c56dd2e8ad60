/*
 * Lists the local data packages for a product type; Clear drops the cached results so the next
 * lookup rebuilds them.
 */
using System;
using System.Collections.ObjectModel;
using Nokia.CareSuite.DataPackages;


namespace Nokia.CareSuite.PlugIns.DataPackageAccess
{
    internal interface IOfflineDataPackageCatalog
    {
        ReadOnlyCollection<DataPackageInfo> GetDataPackages(String productType);

        void Clear();
    }
}
