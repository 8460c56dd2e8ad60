using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.Preferences;
using DataPackage = Nokia.CareSuite.PlugIns.DataPackageAccess.DataPackage;

namespace Nokia.CareSuite.PlugIns.GammaRecovery
{
    /// <summary>
    /// Provides a view to perform the recovery of a Nokia phone.
    /// </summary>
    internal interface IGammaRecoveryView
    {
        /// <summary>
        /// Occurs when the automatic updates checkbox's state changes.
        /// </summary>
        event EventHandler<System.EventArgs> AutomaticUpdateChanged;

        /// <summary>
        /// Occurs when there is a request for a data packages list selection to be changed programatically.
        /// </summary>
        event EventHandler<System.EventArgs> DataPackageSelectionChanged;

        /// <summary>
        /// Gets or sets the automatic updates flag.
        /// </summary>
        bool AutomaticUpdate { get; set; }

        /// <summary>
        /// Sets the state of the Start button on the Recovery tab.
        /// </summary>
        /// <value><c>true</c> for enabled, <c>false</c> for disabled.</value>
        bool StartEnabled { set; }

        /// <summary>
        /// Sets the state of the Update button on the Recovery tab.
        /// </summary>
        /// <value><c>true</c> for enabled, <c>false</c> for disabled.</value>
        bool UpdateEnabled { set; }

        /// <summary>
        /// Gets the selected data package (if no package was selected - returns null).
        /// </summary>
        DataPackage SelectedDataPackage { get; }

        /// <summary>
        /// Sets the list of packages.
        /// </summary>
        IEnumerable<DataPackage> AvailableDataPackages { set; }
        
        /// <summary>
        /// Creates a task scheduler.
        /// </summary>
        /// <returns>
        /// An instance of <see cref="TaskScheduler"/> to execute tasks on the UI thread.
        /// </returns>
        TaskScheduler CreateTaskScheduler();

        /// <summary>
        /// Sets the visibility of the information label.
        /// </summary>
        /// <param name="visible">Visibility.</param>
        void SetInformationLabelVisible(bool visible);

        /// <summary>
        /// Sets the visibility of the information image box.
        /// </summary>
        /// <param name="visible">Visibility.</param>
        void SetInformationPictureBoxVisible(bool visible);

        /// <summary>
        /// Sets the text of the information label.
        /// </summary>
        /// <param name="text">Text to set.</param>
        void SetInformationLabelText(string text);

        /// <summary>
        /// Sets the tooltip text of the information label.
        /// </summary>
        /// <param name="text">Tooltip text.</param>
        void SetInformationLabelToolTipText(string text);

        /// <summary>
        /// Sets the bitmap of the information image box.
        /// </summary>
        /// <param name="bitmap">Image to set.</param>
        void SetInformationPictureBoxBitmap(Bitmap bitmap);

        /// <summary>
        /// Sets the visibility of the 'more' link.
        /// </summary>
        /// <param name="visible">Visibility.</param>
        void SetMoreLinkVisible(bool visible);

        /// <summary>
        /// Adjust columns for list of installed data packages.
        /// </summary>
        void AdjustInstalledDataPackagesView();

        /// <summary>
        /// Clears list of installed data packages.
        /// </summary>
        void ClearInstalledDataPackages();
        
        /// <summary>
        /// Clears list of installed data packages filters.
        /// </summary>
        void ClearInstalledDataPackagesFilters();

        /// <summary>
        /// Enables the usb dead phone recovery option.
        /// </summary>
        /// <param name="enabled">Enabled.</param>
        void EnableUsbDeadPhoneRecovery(bool enabled);

        /// <summary>
        /// Shows the software update succeeded.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="sucess">If true the result version is compatible to what phone expects otherwise not.</param>
        void ShowSoftwareUpdateSucceeded(string message, bool sucess);

        /// <summary>
        /// Shows the software update failed.
        /// </summary>
        void ShowSoftwareUpdateFailed(string message, Exception exception);

        /// <summary>
        /// Shows the error dialog.
        /// </summary>
        void ShowErrorDialog(string message);

        /// <summary>
        /// Shows the recovery process dialog.
        /// </summary>
        void ShowRecoveryDialog(DataPackageInfo dataPackageInfo, IDataPackageDownload dataPackageDownload, IPreferences preferences);
               
        /// <summary>
        /// Routine to update data packages
        /// </summary>
        /// <param name="dataPackages">The list of available data packages</param>
        void SetDataPackages(IEnumerable<DataPackage> dataPackages);
    }
}
