/*
 * Declares the main recovery view: switches for recovery, USB dead-phone recovery and online
 * search, the software version list, and error, recovery, online package and update result
 * dialogs.
 */
using System;
using System.Collections.Generic;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.Preferences;
using Nokia.ProductApi.Product;

namespace Nokia.CareSuite.PlugIns.PapiRecovery
{
    internal interface IPapiRecoveryView
    {
        void EnableRecovery(bool enabled);

        void EnableUsbDeadPhoneRecovery(bool enabled);

        void EnableOnlineSearch(bool enabled);

        void SetSoftwareVersions(ICollection<SoftwareVersionItem> softwareVersions);

        void ShowErrorDialog(string message);

        /// <summary>
        /// Takes the same five inputs as the RecoveryDialogView constructor.
        /// </summary>
        void ShowRecoveryDialog(DataPackageInfo dataPackageInfo, IProduct product, IConnection currentConnection, IDataPackageDownload dataPackageDownload, IPreferences preferences);

        void ShowOnlineDatapackagesDialog(IPapiRecoveryOnlineDialogProvider model);

        void ShowSoftwareUpdateSucceeded(string message, bool sucess);

        void ShowSoftwareUpdateFailed(string message, Exception exception);
    }
}
