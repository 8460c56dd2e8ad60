/*
 * Declares the model behind the main recovery view, extending IActivatable. It raises events when
 * recovery info or the application network mode changes, and exposes the software version list,
 * network availability and an auto-update flag. It also hands out the product, connection, data
 * package download service, preferences and product type. UpdateList returns a bool, and two
 * policy queries report whether duplicated paths and older packages may be used.
 */
using System.Collections.Generic;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.PapiRecovery.EventArgs;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.Applications;
using Nokia.ProductApi.Product;

namespace Nokia.CareSuite.PlugIns.PapiRecovery
{
    internal interface IPapiRecoveryModel : IActivatable
    {
        event System.EventHandler<RecoveryInfoChangedEventArgs> RecoveryInfoChanged;

        event System.EventHandler<ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged;

        ICollection<SoftwareVersionItem> SoftwareVersions { get; }

        bool IsOnlineModeAndNetworkAvailable { get; }

        bool AutoUpdateList { get; set; }

        List<string> GetDataPackagePaths();

        /// <summary>
        /// Returns an int that orders two version items.
        /// </summary>
        int CompareSoftwareVersions(SoftwareVersionItem item1, SoftwareVersionItem item2);

        void SupressEvents();

        void RestoreEvents();

        IProduct GetProduct();

        bool UpdateList(bool fullUpdate);

        void SendReport(System.Exception exception);

        IConnection GetCurrentConnection();

        IDataPackageDownload GetDataPackageDownload();

        string GetCurrentProductType();

        bool CanStartRecovery();

        IPreferences GetPreferences();

        bool DataPackagesPolicyCanUseDuplicatedPath();

        bool DataPackagesPolicyCanUseOlderPackages();
    }
}
