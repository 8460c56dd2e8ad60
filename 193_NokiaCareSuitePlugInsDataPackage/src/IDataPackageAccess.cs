using Nokia.CareSuite.DataPackages;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Nokia.CareSuite.PlugIns.DataPackageAccess
{
    /// <summary>
    /// Provides functionalities for accessing data packages from repository and from the disk.
    /// </summary>
    public interface IDataPackageAccess
    {
        /// <summary>
        /// Gets information about latest data package.
        /// </summary>
        /// <param name="productType">The type of the product, e.g. MCUSW, D0100, APPSW or PHONE_UPDATE.</param>
        /// <param name="productCode">The code of the product, e.g. 0590800 or RM-689.</param>
        /// <returns>A pending <see cref="Task{TResult}"/>.</returns>
        Task<DataPackageInfo> GetLatestDataPackageAsync(String productType, String productCode);

        /// <summary>
        /// Gets information about latest data package.
        /// </summary>
        /// <param name="productType">The type of the product, e.g. MCUSW, D0100, APPSW or PHONE_UPDATE.</param>
        /// <param name="productCode">The code of the product, e.g. 0590800 or RM-689.</param>
        /// <param name="interactionCallback">A callback for interacting with user, e.g. for logging in.</param>
        /// <returns>A pending <see cref="Task{TResult}"/>.</returns>
        Task<DataPackageInfo> GetLatestDataPackageAsync(String productType, String productCode,
            Func<InteractionRequest, InteractionResponse> interactionCallback);

        /// <summary>
        /// Gets information about latest data package, but does not make an attempt to download the data package nor
        /// to check online repository is there is newer data package.
        /// </summary>
        /// <param name="productType">The type of the product, e.g. MCUSW, D0100, APPSW or PHONE_UPDATE.</param>
        /// <param name="productCode">The code of the product, e.g. 0590800 or RM-689.</param>
        /// <returns>A pending <see cref="Task{TResult}"/>.</returns>
        Task<DataPackageInfo> GetLatestOfflineDataPackageAsync(String productType, String productCode);

        /// <summary>
        /// Gets information about latest available data packages.
        /// </summary>
        /// <param name="productType">The type of the product, e.g. MCUSW, D0100, APPSW or PHONE_UPDATE.</param>
        /// <returns>A pending <see cref="Task{TResult}"/>.</returns>
        Task<ReadOnlyCollection<DataPackage>> GetListOfLatestDataPackagesAsync(String productType);

        /// <summary>
        /// Gets information about all available data packages, including old software versions or data packages with
        /// different product code.
        /// </summary>
        /// <param name="productType">The type of the product, e.g. MCUSW, D0100, APPSW or PHONE_UPDATE.</param>
        /// <returns>A pending <see cref="Task{TResult}"/>.</returns>
        Task<ReadOnlyCollection<DataPackage>> GetListOfAllDataPackagesAsync(String productType);

        /// <summary>
        /// Gets information about all available offline data packages, including old software versions or data packages with
        /// different product code.
        /// </summary>
        /// <param name="productType">The type of the product, e.g. MCUSW, D0100, APPSW or PHONE_UPDATE.</param>
        /// <returns>A pending <see cref="Task{TResult}"/>.</returns>
        Task<ReadOnlyCollection<DataPackage>> GetListOfAllOfflineDataPackagesAsync(String productType);

        /// <summary>
        /// Ensures the all Mandatory Files are up-to-date for the specified data package.
        /// </summary>
        /// <param name="dataPackageInfo">The information about a specific data package.</param>
        /// <returns>A pending <see cref="Task{TResult}"/>.</returns>
        Task<DataPackageInfo> GetUpdatedMandatoryFilesAsync(DataPackageInfo dataPackageInfo);

        /// <summary>
        /// Clears the offline data package cached catalog, forcing a rescan.
        /// </summary>
        void ClearOfflineCatalogCache();
    }
}
