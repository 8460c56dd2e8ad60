using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using DataPackage = Nokia.CareSuite.PlugIns.DataPackageAccess.DataPackage;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.ProductSelection;
using Nokia.CareSuite.PlugIns.SirrahRecovery.EventArgs;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Nokia.CareSuite.DataPackages;
#pragma warning disable 3008

namespace Nokia.CareSuite.PlugIns.SirrahRecovery
{
    /// <summary>
    /// Interface for Model part of the SirrahRecovery plugin.
    /// </summary>
    interface ISirrahRecoveryModel : IActivatable
    {        
        /// <summary>
        /// Raised when the application switches between online and offline modes, which decides
        /// whether packages come from the server or the cache.
        /// </summary>
        event EventHandler<ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged;
        /// <summary>
        /// Raised when the selected product type changes, whether it comes from ProductSelection or
        /// was forced by the user.
        /// </summary>
        event EventHandler<SelectedProductEventArgs> SelectedProductSelectedProductTypeChanged;
        /// <summary>
        /// Raised when the active connection changes. The current connection may become null, so
        /// handlers should re-check whether recovery can start.
        /// </summary>
        event EventHandler<SelectedConnectionEventArgs> ConnectionChanged;

        /// <summary>
        /// Used to specify should the plugin automatically update the installed data package list whenever user selected proper product and saved preferences.        
        /// </summary>
        bool AutoUpdateList
        {
            // When true, the installed data package list is refreshed automatically once a proper
            // product is selected and preferences are saved.
            get;
            // Setting this only records the choice; the refresh itself happens on a later product
            // selection or preference save.
            set;
        }

        /// <summary>
        /// Used to specify, should the user be able to specify different product type than what was in ProductSelection. For example, 
        /// product selection may have specified Sirrah Supported product and the user can reselect even a non Sirrah product type.
        /// </summary>
        bool IsSelectedProductTypeForced
        {
            // Read-only here. When true, the product type may differ from the one chosen in
            // ProductSelection, including a non Sirrah type.
            get;
        }

        /// <summary>
        /// Returns true if online mode and network connection available.
        /// </summary>
        bool IsOnlineModeAndNetworkAvailable
        {
            // Both conditions must hold: online mode alone is not enough without a network
            // connection, and the server package queries depend on this.
            get;
        }

        /// <summary>
        /// Suppresses some events that might influence instable state variables or perform unnecessary work.
        /// </summary>
        void SuppressEvents();

        /// <summary>
        /// Restores events
        /// </summary>
        void RestoreEvents();

        /// <summary>
        /// Sends report that contains information about started and succeeded recoveries.
        /// </summary>
        /// <param name="reportData">Report data</param>
        void SendReport(ReportData reportData);

        /// <summary>
        /// Returns true if start recovery should be enabled (selected product type is correct, a device is connected etc.).
        /// </summary>
        bool CanStartRecovery();
        
        /// <summary>
        /// Returns reference to the preferences (CareSuite's shared preferences).
        /// </summary>
        /// <returns>Reference to the preferences (CareSuite's shared preferences).</returns>
        IPreferences GetPreferences();

        /// <summary>
        /// Returns reference to the current (selected as active) connection. Can be null.
        /// </summary>
        /// <returns>Reference to the current (selected as active) connection.</returns>
        IConnection GetCurrentConnection();

        /// <summary>
        /// Returns current product type. Can be null if product has not been selected in ProductSelection (and the user has not forced the product selection).
        /// </summary>
        /// <returns>Current product type.</returns>
        string GetCurrentProductType();

        /// <summary>
        /// Returns dataPackageDownload
        /// </summary>
        /// <returns>dataPackageDownload</returns>
        IDataPackageDownload GetDataPackageDownload();

        /// <summary>
        /// Returns if policy allows to use older packages
        /// </summary>
        /// <returns>if policy allows to use older packages</returns>
        bool DataPackagesPolicyCanUseOlderPackages();

        /// <summary>
        /// Returns latest available data packages from the server.
        /// </summary>
        /// <returns>Latest available data packages from the server.</returns>
        Task<ReadOnlyCollection<DataPackage>> GetLatestAvailableDataPackagesAsync();

        /// <summary>
        /// Returns all the available data packages from the server.
        /// </summary>
        /// <returns>All the available data packages from the server.</returns>
        Task<ReadOnlyCollection<DataPackage>> GetAllAvailableDataPackagesAsync();
        
        /// <summary>
        /// Returns all the available data packages from the cache.
        /// </summary>
        /// <returns>All the available data packages from the cache.</returns>
        Task<ReadOnlyCollection<DataPackage>> GetOfflineAvailableDataPackagesAsync();

        /// <summary>
        /// Returns reference the newest version of the mandatory files for given data package.
        /// </summary>
        /// <returns>Latest version of the mandatory files for given data package.</returns>
        Task<DataPackageInfo> GetUpdatedMandatoryFilesAsync(DataPackageInfo dataPackageInfo);
    }
}
