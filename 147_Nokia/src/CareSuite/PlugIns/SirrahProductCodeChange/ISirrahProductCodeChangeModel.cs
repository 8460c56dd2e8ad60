using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.SirrahProductCodeChange.EventArgs;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;

namespace Nokia.CareSuite.PlugIns.SirrahProductCodeChange
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Model behind the product code change view: exposes the connected product's identity, network
    /// mode and reporting services, and fetches data packages asynchronously.
    /// </summary>
    internal interface ISirrahProductCodeChangeModel : IActivatable
    {
        event System.EventHandler<ApplicationNetworkModeChangedEventArgs>
            ApplicationNetworkModeChanged;

        event System.EventHandler<SelectedConnectionEventArgs> ConnectionChanged;

        event System.EventHandler<RefurbishAvailableChangedEventArgs>
            RefurbishAvailableChanged;

        bool AutoUpdateList { get; set; }

        string CurrentProductType { get; }

        string CurrentProductCode { get; }

        [SuppressMessage(
            "Microsoft.Naming",
            "CA1726:UsePreferredTerms",
            MessageId = "Version",
            Justification = "Version naming is adequately used.")]
        string CurrentSoftwareVersion { get; }

        ISirrahAt SirrahAt { get; }

        ISirrahIsi SirrahIsi { get; }

        IApplicationNetworkMode ApplicationNetworkMode { get; }

        IFiReReporting FiReReporting { get; }

        IRefurbishLoggerWrapper RefurbishLoggerWrapper { get; }

        /// <summary>
        /// Asynchronously returns the latest available data packages.
        /// </summary>
        /// <returns>The latest available data packages.</returns>
        Task<ReadOnlyCollection<DataPackageAccess.DataPackage>>
            GetLatestAvailableDataPackagesAsync();

        /// <summary>
        /// Asynchronously returns all available data packages.
        /// </summary>
        /// <returns>All available data packages.</returns>
        Task<ReadOnlyCollection<DataPackageAccess.DataPackage>>
            GetAllAvailableDataPackagesAsync();

        /// <summary>
        /// Asynchronously returns all the available offline data packages.
        /// </summary>
        /// <returns>All the available offline data packages.</returns>
        Task<ReadOnlyCollection<DataPackageAccess.DataPackage>>
            GetOfflineAvailableDataPackagesAsync();

        /// <summary>
        /// Asynchronously updates the mandatory files of the given data package.
        /// </summary>
        /// <param name="dataPackageInfo">The data package information.</param>
        /// <returns>The updated data package info.</returns>
        Task<DataPackageInfo> GetUpdatedMandatoryFilesAsync
            (DataPackageInfo dataPackageInfo);

        /// <summary>
        /// Informs the model that the messages from product should be suppressed.
        /// </summary>
        void SuppressEvents();

        /// <summary>
        /// Informs the model that the messages from product should no longer be
        /// suppressed.
        /// </summary>
        void RestoreEvents();

        void SendReport(ReportData reportData);

        /// <summary>
        /// Takes the presenter as the event sender so it can be wired directly to the view's
        /// selection event.
        /// </summary>
        void HandleDataPackageSelectionChanged(object
                sirrahProductCodeChangePresenter,
            DataPackageEventArgs dataPackageEventArgs);

        IPreferences GetPreferences();

        IConnection GetCurrentConnection();

        bool IsProductConnected();

        IDataPackageDownload GetDataPackageDownload();

        /// <summary>
        /// Tells whether policy allows packages older than the product's current software to be
        /// offered.
        /// </summary>
        bool DataPackagesPolicyCanUseOlderPackages();
    }
}
