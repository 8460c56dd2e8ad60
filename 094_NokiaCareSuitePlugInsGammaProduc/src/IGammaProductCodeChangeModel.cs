/*
 * Describes the model behind the product code change view. It wraps connection state, preferences,
 * reporting, network mode and data package sources behind one activatable interface. Connection
 * and network mode changes reach listeners through two events, which SuppressEvents and
 * RestoreEvents can silence and reopen. Package lists come back asynchronously as read-only
 * collections from three sources: the latest, all, or the offline ones. The preferences and
 * download objects it returns match what the view's ShowProductCodeChangeDialog needs, so a
 * presenter can pass them straight through.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.FiReReporting;
using DataPackage = Nokia.CareSuite.PlugIns.DataPackageAccess.DataPackage;

namespace Nokia.CareSuite.PlugIns.GammaProductCodeChange
{
    internal interface IGammaProductCodeChangeModel : IActivatable
    {
        event EventHandler<ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged;

        event EventHandler<SelectedConnectionEventArgs> ConnectionChanged;

        /// <summary>
        /// Pairs with RestoreEvents; a caller that suppresses should restore afterwards, or the two
        /// change events above stay silent.
        /// </summary>
        void SuppressEvents();

        void RestoreEvents();

        void SendReport(ReportData reportData);

        IPreferences GetPreferences();

        IConnection GetCurrentConnection();

        bool IsProductConnected();

        bool AutoUpdateList { get; set; }

        string CurrentProductType { get; }

        string CurrentProductCode { get; }

        string CurrentSoftwareVersion { get; }

        IGammaIsi GammaIsi { get; }

        IApplicationNetworkMode ApplicationNetworkMode { get; }

        IFiReReporting FiReReporting { get; }

        IDataPackageDownload GetDataPackageDownload();

        bool DataPackagesPolicyCanUseOlderPackages();

        /// <summary>
        /// The three package queries differ only in their source; each returns a read-only
        /// collection that callers cannot modify.
        /// </summary>
        Task<ReadOnlyCollection<DataPackage>> GetLatestAvailableDataPackagesAsync();

        Task<ReadOnlyCollection<DataPackage>> GetAllAvailableDataPackagesAsync();

        Task<ReadOnlyCollection<DataPackage>> GetOfflineAvailableDataPackagesAsync();

        /// <summary>
        /// Returns a DataPackageInfo for the given one, with its mandatory file list refreshed.
        /// </summary>
        Task<DataPackageInfo> GetUpdatedMandatoryFilesAsync(DataPackageInfo dataPackageInfo);

        IRefurbishLoggerWrapper RefurbishLoggerWrapper { get; }
    }
}
