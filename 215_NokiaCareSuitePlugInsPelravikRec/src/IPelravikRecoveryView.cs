using System;
using System.Collections.Generic;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.Preferences;

namespace Nokia.CareSuite.PlugIns.PelravikRecovery
{
    /// <summary>
    /// The recovery plug-in's view, as its presenter drives it.
    /// </summary>
    internal interface IPelravikRecoveryView
    {
        void EnableRecovery(bool enabled);

        void EnableUsbDeadPhoneRecovery(bool enabled);

        void EnableOnlineSearch(bool enabled);

        void SetSoftwareVersions(ICollection<SoftwareVersionItem> softwareVersions);

        void ShowErrorDialog(string message);

        void ShowRecoveryDialog(DataPackageInfo dataPackageInfo, IConnection currentConnection, IDataPackageDownload dataPackageDownload, IPreferences preferences, ISoftwareUpdatePolicy softwareUpdatePolicy);

        void ShowOnlineDatapackagesDialog(IPelravikRecoveryOnlineDialogProvider model);

        void ShowSoftwareUpdateSucceeded(string message, bool sucess);

        void ShowSoftwareUpdateFailed(string message, Exception exception);
    }
}
