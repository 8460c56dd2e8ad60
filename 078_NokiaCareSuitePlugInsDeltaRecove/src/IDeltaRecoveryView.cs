/*
 * Defines the view that the delta recovery model drives. It reports changes to the
 * automatic-update setting and to the package selection through events. It takes write-only enable
 * flags and package lists, and has setters for an information area made of a label, a tooltip, a
 * picture and a more link. It also shows success, failure, error and recovery dialogs.
 * CreateTaskScheduler supplies a scheduler so that asynchronous results can be passed back to the
 * view.
 */
namespace Nokia.CareSuite.PlugIns.DeltaRecovery
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Threading.Tasks;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.PlugIns.DataPackageAccess;
    using DataPackage = Nokia.CareSuite.PlugIns.DataPackageAccess.DataPackage;
    using Nokia.CareSuite.PlugIns.DataPackageDownload;
    using Nokia.CareSuite.Preferences;

    internal interface IDeltaRecoveryView
    {
        event EventHandler<System.EventArgs> AutomaticUpdateChanged;
        
        event EventHandler<System.EventArgs> DataPackageSelectionChanged;

        bool AutomaticUpdate { get; set; }
        
        /// <summary>
        /// StartEnabled and UpdateEnabled can only be set, so the model cannot read their current
        /// state back from the view.
        /// </summary>
        bool StartEnabled { set; }
        
        bool UpdateEnabled { set; }

        DataPackage SelectedDataPackage { get; }

        /// <summary>
        /// AvailableDataPackages is write-only, unlike SelectedDataPackage, which the view exposes
        /// for reading.
        /// </summary>
        IEnumerable<DataPackage> AvailableDataPackages { set; }
        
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

        /// <summary>
        /// The dialog receives the package info together with download and preference access as
        /// arguments.
        /// </summary>
        void ShowRecoveryDialog(DataPackageInfo dataPackageInfo, IDataPackageDownload dataPackageDownload, IPreferences preferences);
        
        void SetDataPackages(IEnumerable<DataPackage> dataPackages);
    }
}
