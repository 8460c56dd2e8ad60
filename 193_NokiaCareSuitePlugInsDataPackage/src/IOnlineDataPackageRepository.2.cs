namespace Nokia.CareSuite.PlugIns.DataPackageAccess
{
    using System.Linq;
    using System.Threading.Tasks;

    using Nokia.FiRe.Core.CustomerDataContracts;

    /// <summary>
    /// Performs the online access to the data package repository.
    /// </summary>
    internal interface IOnlineDataPackageRepository
    {
        /// <summary>
        /// Gets a list of data packages from the online data provider. Uses the latest variant flag.
        /// </summary>
        /// <param name="productType">The product type to query.</param>
        Task<GetListOfDataPackagesResultInternal> GetListOfLatestDataPackagesAsync(string productType);

        /// <summary>
        /// Gets a list of all versions of data packages from the online data provider. Does not use the latest variant flag.
        /// </summary>
        /// <param name="productType">The product type to query.</param>
        Task<GetListOfDataPackagesResultInternal> GetListOfAllDataPackagesAsync(string productType);

        /// <summary>
        /// Clears the online data package cache.
        /// </summary>
        void Clear();
    }
}
