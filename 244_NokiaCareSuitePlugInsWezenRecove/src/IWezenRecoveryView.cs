/*
 * Declares the main recovery view. It switches recovery, USB dead phone recovery and online search
 * on or off, fills the software version list, reports errors and software update results, and
 * opens the recovery and online data packages dialogs.
 */
using System.Collections.Generic;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using System;
using Nokia.CareSuite.Preferences;
namespace Nokia.CareSuite.PlugIns.WezenRecovery
{
    interface IWezenRecoveryView
    {
        void EnableRecovery(bool enabled);

        void EnableUsbDeadPhoneRecovery(bool enabled);

        void EnableOnlineSearch(bool enabled);

        void SetSoftwareVersions(ICollection<SoftwareVersionItem> softwareVersions);

        void ShowErrorDialog(string message);

        /// <summary>
        /// The connection, download and preferences arguments have the same types the model's
        /// GetCurrentConnection, GetDataPackageDownload and GetPreferences return.
        /// </summary>
        void ShowRecoveryDialog(DataPackageInfo dataPackageInfo,
            IConnection currentConnection,
            IDataPackageDownload dataPackageDownload,
            IPreferences preferences);

        void ShowOnlineDatapackagesDialog(IWezenRecoveryOnlineDialogProvider model);

        /// <summary>
        /// The bool parameter passes success or failure along with the message.
        /// </summary>
        void ShowSoftwareUpdateSucceeded(string message, Boolean sucess);

        void ShowSoftwareUpdateFailed(string message, Exception exception);

    }
}
