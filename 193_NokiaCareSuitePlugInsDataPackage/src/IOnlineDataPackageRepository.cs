/*
 * Fetches online package lists for a product type, either the latest versions only or all
 * versions; Clear discards the cached query results.
 */
using Nokia.CareSuite.DataPackages;
using System;
using System.Threading.Tasks;

namespace Nokia.CareSuite.PlugIns.DataPackageAccess
{
    internal interface IOnlineDataPackageRepository
    {
        Task<GetListOfDataPackagesResultInternal> GetListOfLatestDataPackagesAsync(String productType);

        Task<GetListOfDataPackagesResultInternal> GetListOfAllDataPackagesAsync(String productType);

        void Clear();
    }
}
