using System;
using System.Collections.Generic;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.PelravikRecovery.EventArgs;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.Preferences;

namespace Nokia.CareSuite.PlugIns.PelravikRecovery
{
    /// <summary>
    /// The recovery plug-in's model: the local data packages of the selected product, the
    /// application's network mode and the services that the recovery dialog takes.
    /// </summary>
    internal interface IPelravikRecoveryModel : IActivatable
    {
        event EventHandler<RecoveryInfoChangedEventArgs> RecoveryInfoChanged;

        event EventHandler<ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged;

        ICollection<SoftwareVersionItem> SoftwareVersions { get; }

        bool IsOnlineModeAndNetworkAvailable { get; }

        bool AutoUpdateList { get; set; }

        int CompareSoftwareVersions(SoftwareVersionItem item1, SoftwareVersionItem item2);

        void SupressEvents();

        void RestoreEvents();

        bool UpdateList(bool fullUpdate);

        void SendReport(ReportData reportData);

        IConnection GetCurrentConnection();

        IDataPackageDownload GetDataPackageDownload();

        IPreferences GetPreferences();

        ISoftwareUpdatePolicy GetSoftwareUpdatePolicy();

        string GetCurrentProductType();

        bool DataPackagesPolicyCanUseDuplicatedPath();

        bool DataPackagesPolicyCanUseOlderPackages();
    }
}
