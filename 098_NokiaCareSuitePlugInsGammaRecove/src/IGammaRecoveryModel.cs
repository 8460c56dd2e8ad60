using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.GammaRecovery.RecoveryDialog;
using Nokia.CareSuite.PlugIns.ProductSelection;
using Nokia.CareSuite.Preferences;
using DataPackage = Nokia.CareSuite.PlugIns.DataPackageAccess.DataPackage;

namespace Nokia.CareSuite.PlugIns.GammaRecovery
{
    /// <summary>
    /// Provides the data (such as a list of available data packages) that is used 
    /// by the <see cref="GammaPartitionBasedRecoveryView"/> and <see cref="RecoveryDialogModel"/>.
    /// </summary>
    internal interface IGammaRecoveryModel : IActivatable
    {
        /// <summary>
        /// Occurs when the Application Network Mode (Online/Offline) applied by the User is changed.
        /// </summary>
        event EventHandler<ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged;

        /// <summary>
        /// Occurs when the selected product and/or the selected product type change.
        /// </summary>
        event EventHandler<SelectedProductEventArgs> SelectedProductSelectedProductTypeChanged;

        /// <summary>
        /// Occurs when the selected connection changes.
        /// </summary>
        event EventHandler<SelectedConnectionEventArgs> ConnectionChanged;
        
        /// <summary>
        /// Gets or sets a value indicating whether the list of available data packages 
        /// should be automatically updated when any related parameter is changed.
        /// </summary>
        bool AutoUpdateList { get; set; }
        
        /// <summary>
        /// Gets a value indicating whether the application is in online mode 
        /// and the network is reachable.
        /// </summary>
        bool IsOnlineModeAndNetworkAvailable { get; }

        /// <summary>
        /// Gets a value indicating whether the selected product type was forced.
        /// </summary>
        bool IsSelectedProductTypeForced { get; }
        
        /// <summary>
        /// Suppresses all events.
        /// </summary>
        void SuppressEvents();
        
        /// <summary>
        /// Restores all events after <see cref="IGammaRecoveryModel.SuppressEvents"/> has been called.
        /// </summary>
        void RestoreEvents();

        /// <summary>
        /// Sends the report.
        /// </summary>
        /// <param name="reportData">
        /// The report data.
        /// </param>
        void SendReport(ReportData reportData);
        
        /// <summary>
        /// Returns information whether the necessary conditions to start
        /// the recovery process are met.
        /// </summary>
        /// <returns>
        /// True if the conditions are met, false otherwise.
        /// </returns>
        bool CanStartRecovery();
        
        /// <summary>
        /// Gets the current product type selection.
        /// For instance, such a product type could be Faroe or Sibelius.
        /// </summary>
        /// <returns>
        /// Returns the current product type selection or null if no current product type was selected.
        /// </returns>
        string GetCurrentProductType();

        /// <summary>
        /// Gets the current list of preferences.
        /// </summary>
        /// <returns>Preferences object.</returns>
        IPreferences GetPreferences();
        
        /// <summary>
        /// Gets the current connection.
        /// </summary>
        /// <returns>An instance of <see cref="IConnection"/>.</returns>
        IConnection GetCurrentConnection();
        
        /// <summary>
        /// Gets the object that is able to download data packages from the remote server.
        /// </summary>
        /// <returns>
        /// An instance of <see cref="IDataPackageDownload"/>.
        /// </returns>
        IDataPackageDownload GetDataPackageDownload();
        
        /// <summary>
        /// Gets a value indicating whether the Data Packages Policy in use at the moment
        /// allows for downloading older data packages preference.
        /// </summary>
        /// <returns>True if older data packages can be downloaded, false otherwise.</returns>
        bool DataPackagesPolicyCanUseOlderPackages();

        /// <summary>
        /// Gets the most recently available (uploaded) data packages asynchronously.
        /// </summary>
        /// <returns>
        /// A <see cref="Task"/> that will contain a read-only collection
        /// of the most recently available data packages.
        /// </returns>
        Task<ReadOnlyCollection<DataPackage>> GetLatestAvailableDataPackagesAsync();

        /// <summary>
        /// Gets all available (downloaded to cache) data packages asynchronously.
        /// </summary>
        /// <returns>
        /// A <see cref="Task"/> that will contain a read-only collection
        /// of all available data packages.
        /// </returns>
        Task<ReadOnlyCollection<DataPackage>> GetAllAvailableDataPackagesAsync();

        /// <summary>
        /// Gets only those available data packages which are available offline (located in the Cache folder).
        /// </summary>
        /// <returns>
        /// A <see cref="Task"/> that will contain a read-only collection
        /// of offline available data packages.
        /// </returns>
        Task<ReadOnlyCollection<DataPackage>> GetOfflineAvailableDataPackagesAsync();

        /// <summary>
        /// Gets the most recently available mandatory sub-files for the specified data package asynchronously.
        /// </summary>
        /// <param name="dataPackageInfo">
        /// The data package to get the most recently available mandatory sub-files for.
        /// </param>
        /// <returns>
        /// A <see cref="Task"/> that will contain the data package information
        /// with the most recently available mandatory sub-files.
        /// </returns>
        Task<DataPackageInfo> GetUpdatedMandatoryFilesAsync(DataPackageInfo dataPackageInfo);
    }
}
