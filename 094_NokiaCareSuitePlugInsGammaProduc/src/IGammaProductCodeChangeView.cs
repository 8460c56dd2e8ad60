/*
 * Describes the product code change view as the presenter sees it. Most state flows one way: the
 * presenter pushes the software version, product code, button states and the package list through
 * setters that cannot be read back. Only AutomaticUpdate and SelectedDataPackage can be read, and
 * their changes are announced by the two events. The remaining methods drive the information area,
 * the installed-packages list, the product code change dialog and the result messages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.Preferences;
using DataPackage = Nokia.CareSuite.PlugIns.DataPackageAccess.DataPackage;

namespace Nokia.CareSuite.PlugIns.GammaProductCodeChange
{
    internal interface IGammaProductCodeChangeView
    {
        event EventHandler<System.EventArgs> AutomaticUpdateChanged;

        event EventHandler<System.EventArgs> DataPackageSelectionChanged;

        /// <summary>
        /// Readable and writable, unlike the other state properties, so the presenter can both load
        /// the saved setting and read the user's choice after AutomaticUpdateChanged.
        /// </summary>
        bool AutomaticUpdate { get; set; }

        string CurrentSoftwareVersion { set; }

        string CurrentProductCode { set; }

        bool StartEnabled { set; }

        bool UpdateEnabled { set; }

        /// <summary>
        /// Read after DataPackageSelectionChanged fires to learn which package the user picked.
        /// </summary>
        DataPackage SelectedDataPackage { get; }

        /// <summary>
        /// Write-only; SetDataPackages below also takes a package sequence.
        /// </summary>
        IEnumerable<DataPackage> AvailableDataPackages { set; }

        /// <summary>
        /// Returns a scheduler that callers can hand to task continuations.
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

        void ShowSoftwareUpdateSucceeded(string message, bool success);

        void ShowSoftwareUpdateFailed(string message, System.Exception exception);

        /// <summary>
        /// Takes the package info together with the download and preferences objects that the model
        /// exposes through GetDataPackageDownload and GetPreferences.
        /// </summary>
        void ShowProductCodeChangeDialog(DataPackageInfo dataPackageInfo, IDataPackageDownload dataPackageDownload, IPreferences preferences);

        void ShowProductCodeChangeResult(String message, bool succeeded, Exception error);

        void SetDataPackages(IEnumerable<DataPackage> dataPackages);
    }
}
