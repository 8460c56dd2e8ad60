using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using DataPackage = Nokia.CareSuite.PlugIns.DataPackageAccess.DataPackage;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.FiReReporting;

namespace Nokia.CareSuite.PlugIns.DeltaProductCodeChange
{
    /// <summary>
    /// Interface for DeltaProductCodeChange model
    /// </summary>
    internal interface IDeltaProductCodeChangeModel : IActivatable
    {
        /// <summary>
        /// Occurs when application network mode is changed
        /// </summary>
        event EventHandler<ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged;

        /// <summary>
        /// Occurs when selected connection is changed
        /// </summary>
        event EventHandler<SelectedConnectionEventArgs> ConnectionChanged;

        /// <summary>
        /// Gets or sets a value indicating whether automatic update of data packages list is enabled
        /// </summary>
        bool AutoUpdateList { get; set; }

        /// <summary>
        /// Gets the current product type
        /// </summary>
        string CurrentProductType { get; }

        /// <summary>
        /// Gets the current product code
        /// </summary>
        string CurrentProductCode { get; }

        /// <summary>
        /// Gets the current software version
        /// </summary>
        string CurrentSoftwareVersion { get; }

        /// <summary>
        /// Gets the IDeltaFlash instance
        /// </summary>
        IDeltaFlash DeltaFlash { get; }

        /// <summary>
        /// Gets the IDeltaIsi instance
        /// </summary>
        IDeltaIsi DeltaIsi { get; }

        /// <summary>
        /// Gets the IApplicationNetworkMode instance
        /// </summary>
        IApplicationNetworkMode ApplicationNetworkMode { get; }

        /// <summary>
        /// Gets the FiReReporting from reporting plugin
        /// </summary>
        IFiReReporting FiReReporting { get; }

        /// <summary>
        /// Gets the RefurbishLoggerWrapper from RefurbishLogger plugin
        /// </summary>
        IRefurbishLoggerWrapper RefurbishLoggerWrapper { get; }

        /// <summary>
        /// Suppresses events
        /// </summary>
        void SuppressEvents();

        /// <summary>
        /// Restores events which were suppressed
        /// </summary>
        void RestoreEvents();

        /// <summary>
        /// Sends the report
        /// </summary>
        /// <param name="reportData">Current report data</param>
        void SendReport(ReportData reportData);

        /// <summary>
        /// Gets the applications preferences
        /// </summary>
        /// <returns>Preferences</returns>
        IPreferences GetPreferences();

        /// <summary>
        /// Gets the current connection
        /// </summary>
        /// <returns>Connection</returns>
        IConnection GetCurrentConnection();

        /// <summary>
        /// Determines if a product is currently connected
        /// </summary>
        /// <returns>True once connected, false otherwise</returns>
        bool IsProductConnected();

        /// <summary>
        /// Gets IDataPackageDownload instance
        /// </summary>
        /// <returns>DataPackageDownload.DataPackageDownload object</returns>
        IDataPackageDownload GetDataPackageDownload();

        /// <summary>
        /// Gets whether older data packages are allowed to use according to policy
        /// </summary>
        /// <returns>True if allowed, false otherwise</returns>
        bool DataPackagesPolicyCanUseOlderPackages();

        /// <summary>
        /// Gets the latest available data packages from the data package container generation process
        /// </summary>
        /// <returns>A Task containing the result of the operation</returns>
        Task<ReadOnlyCollection<DataPackage>> GetLatestAvailableDataPackagesAsync();

        /// <summary>
        /// Gets all available data packages from the data package container generation process
        /// </summary>
        /// <returns>A Task containing the result of the operation</returns>
        Task<ReadOnlyCollection<DataPackage>> GetAllAvailableDataPackagesAsync();

        /// <summary>
        /// Gets all data packages from DataPackages folder
        /// </summary>
        /// <returns>A Task containing the result of the operation</returns>
        Task<ReadOnlyCollection<DataPackage>> GetOfflineAvailableDataPackagesAsync();

        /// <summary>
        /// Gets the data package with all its mandatory files from manifest for a given data package
        /// </summary>
        /// <param name="dataPackageInfo">DataPackageInfo object</param>
        /// <returns>DataPackageInfo object with mandatory files as Files property</returns>
        Task<DataPackageInfo> GetUpdatedMandatoryFilesAsync(DataPackageInfo dataPackageInfo);
    }
}
