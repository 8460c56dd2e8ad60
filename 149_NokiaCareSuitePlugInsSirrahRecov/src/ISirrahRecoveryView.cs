/*
 * Declares the view side of the recovery plugin. The view exposes the user's selected data package
 * and automatic update choice, and raises an event when either changes. Its write-only properties
 * and setter methods let the caller drive button states, the package lists, the information label
 * and picture, and the result, error and recovery dialogs.
 */
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using DataPackage = Nokia.CareSuite.PlugIns.DataPackageAccess.DataPackage;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using System.Drawing;
#pragma warning disable 3008

namespace Nokia.CareSuite.PlugIns.SirrahRecovery
{
    /// <summary>
    /// Interface for View part of the SirrahRecovery plugin.
    /// </summary>
    interface ISirrahRecoveryView
    {
        event EventHandler<System.EventArgs> AutomaticUpdateChanged;
        event EventHandler<System.EventArgs> DataPackageSelectionChanged;

        /// <summary>
        /// Only a getter is declared; a change of selection is signalled by
        /// DataPackageSelectionChanged.
        /// </summary>
        DataPackage SelectedDataPackage { get; }        

        bool AutomaticUpdate { get; set; }

        /// <summary>
        /// StartEnabled and UpdateEnabled are write-only, so button state cannot be read back
        /// through this interface.
        /// </summary>
        bool StartEnabled { set; }

        bool UpdateEnabled { set; }

        IEnumerable<DataPackage> AvailableDataPackages { set; }

        /// <summary>
        /// The view supplies the TaskScheduler that callers use to schedule work.
        /// </summary>
        TaskScheduler CreateTaskScheduler();

        void SetInformationLabelVisible(bool visible);

        void SetInformationPictureBoxVisible(bool visible);

        void SetInformationLabelText(string text);

        void SetInformationLabelToolTipText(string text);

        void SetInformationPictureBoxBitmap(Bitmap bitmap);

        void SetMoreLinkVisible(bool visible);

        void AdjustInstalledDataPackagesView();

        void ClearInstalledDataPackages();

        void ClearInstalledDataPackagesFilters();

        void EnableUsbDeadPhoneRecovery(bool enabled);

        void ShowSoftwareUpdateSucceeded(string message, bool sucess);

        void ShowSoftwareUpdateFailed(string message, Exception exception);

        void ShowErrorDialog(string message);

        void ShowRecoveryDialog(DataPackageInfo dataPackageInfo, IDataPackageDownload dataPackageDownload, IPreferences preferences);

        void SetDataPackages(IEnumerable<DataPackage> dataPackages);
    }
}
