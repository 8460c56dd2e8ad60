/*
 * Defines the activatable model behind delta recovery. It raises events when the network mode, the
 * selected product type or the connection changes. It gives access to preferences, the current
 * connection, the product type and package download. Callers can stop event delivery with
 * SuppressEvents and start it again with RestoreEvents. Data package lists are fetched
 * asynchronously in three forms: latest, all, or available offline.
 */
namespace Nokia.CareSuite.PlugIns.DeltaRecovery
{
    using System;
    using System.Collections.ObjectModel;
    using System.Threading.Tasks;
    using Nokia.CareSuite.Connectivity;
    using Nokia.CareSuite.Net;
    using Nokia.CareSuite.PlugIns.DataPackageAccess;
    using DataPackage = Nokia.CareSuite.PlugIns.DataPackageAccess.DataPackage;
    using Nokia.CareSuite.PlugIns.DataPackageDownload;
    using Nokia.CareSuite.PlugIns.ProductSelection;
    using Nokia.CareSuite.Preferences;
    using Nokia.CareSuite.DataPackages;

    internal interface IDeltaRecoveryModel : IActivatable
    {
        event EventHandler<ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged;

        event EventHandler<SelectedProductEventArgs> SelectedProductSelectedProductTypeChanged;

        event EventHandler<SelectedConnectionEventArgs> ConnectionChanged;
        
        bool AutoUpdateList { get; set; }
        
        bool IsOnlineModeAndNetworkAvailable { get; }

        bool IsSelectedProductTypeForced { get; }

        void SuppressEvents();
        
        void RestoreEvents();
        
        void SendReport(ReportData reportData);
        
        bool CanStartRecovery();

        IPreferences GetPreferences();
        
        IConnection GetCurrentConnection();

        string GetCurrentProductType();
        
        IDataPackageDownload GetDataPackageDownload();

        bool DataPackagesPolicyCanUseOlderPackages();

        /// <summary>
        /// Each query completes with a ReadOnlyCollection, so callers get a list that cannot be
        /// changed through that reference.
        /// </summary>
        Task<ReadOnlyCollection<DataPackage>> GetLatestAvailableDataPackagesAsync();

        Task<ReadOnlyCollection<DataPackage>> GetAllAvailableDataPackagesAsync();

        Task<ReadOnlyCollection<DataPackage>> GetOfflineAvailableDataPackagesAsync();

        /// <summary>
        /// Takes the info for one package and completes asynchronously with a DataPackageInfo that
        /// holds its mandatory files.
        /// </summary>
        Task<DataPackageInfo> GetUpdatedMandatoryFilesAsync(DataPackageInfo dataPackageInfo);
    }
}
