using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using DataPackage = Nokia.CareSuite.PlugIns.DataPackageAccess.DataPackage;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.Preferences;

namespace Nokia.CareSuite.PlugIns.DeltaProductCodeChange
{
    /// <summary>
    /// Interface for DeltaProductCodeChange view
    /// </summary>
    internal interface IDeltaProductCodeChangeView
    {
        /// <summary>
        /// Occurs when automatic update changes
        /// </summary>
        event EventHandler<System.EventArgs> AutomaticUpdateChanged;

        /// <summary>
        /// Occurs when data package selection changes
        /// </summary>
        event EventHandler<System.EventArgs> DataPackageSelectionChanged;

        /// <summary>
        /// Gets or sets a value indicating whether automatic update functionality is enabled
        /// </summary>
        bool AutomaticUpdate { get; set; }

        /// <summary>
        /// Sets a value indicating whether the start button can be pressed
        /// </summary>
        bool StartEnabled { set; }

        /// <summary>
        /// Sets a value indicating whether the update product list functionality works currently
        /// </summary>
        bool UpdateEnabled { set; }

        /// <summary>
        /// Sets current software version
        /// </summary>
        string CurrentSoftwareVersion { set; }

        /// <summary>
        /// Sets current product code
        /// </summary>
        string CurrentProductCode { set; }

        /// <summary>
        /// Gets Av data package currently selected by user
        /// </summary>
        /// <returns>Selected Av data package</returns>
        DataPackage SelectedDataPackage { get; }

        /// <summary>
        /// Sets available Av data packages which apply to currently connected product
        /// </summary>
        IEnumerable<DataPackage> AvailableDataPackages { set; }

        /// <summary>
        /// Creates a TaskScheduler instance bound to the UI thread
        /// </summary>
        /// <returns> A TaskScheduler instance bound to the UI thread</returns>
        TaskScheduler CreateTaskScheduler();

        /// <summary>
        /// Sets visibility of the information label
        /// </summary>
        /// <param name="visible">Whether the label is visible or not</param>
        void SetInformationLabelVisible(bool visible);

        /// <summary>
        /// Sets visibility of the information PictureBox
        /// </summary>
        /// <param name="visible">Whether the PictureBox is visible or not</param>
        void SetInformationPictureBoxVisible(bool visible);

        /// <summary>
        /// Sets the text of information label
        /// </summary>
        /// <param name="text">Text</param>
        void SetInformationLabelText(string text);

        /// <summary>
        /// Sets a tooltip text for the information label which can be viewed by hovering it
        /// </summary>
        /// <param name="text">Tooltip text</param>
        void SetInformationLabelToolTipText(string text);

        /// <summary>
        /// Sets the Bitmap of information PictureBox
        /// </summary>
        /// <param name="bitmap">Bitmap </param>
        void SetInformationPictureBoxBitmap(Bitmap bitmap);

        /// <summary>
        /// Sets the visibility of more link
        /// </summary>
        /// <param name="visible">True to show link. False to hide it</param>
        void SetMoreLinkVisible(bool visible);

        /// <summary>
        /// Adjusts the size of installed data packages view so that there is no horizontal scrollbar needed
        /// </summary>
        void AdjustInstalledDataPackagesView();

        /// <summary>
        /// Clears the installed data packages view rows
        /// </summary>
        void ClearInstalledDataPackages();

        /// <summary>
        /// Clears the installed data packages view filters
        /// </summary>
        void ClearInstalledDataPackagesFilters();

        /// <summary>
        /// Shows a message box with a message which indicates whether software update was successful
        /// </summary>
        /// <param name="message">String message</param>
        /// <param name="success">Whether the software update was successful or not</param>
        void ShowSoftwareUpdateSucceeded(string message, bool success);

        /// <summary>
        /// Shows a critical error message which indicates that software update failed
        /// </summary>
        /// <param name="message">Message to be shown</param>
        /// <param name="exception">Exception to be shown</param>
        void ShowSoftwareUpdateFailed(string message, Exception exception);

        /// <summary>
        /// Shows Product Code Change dialog
        /// </summary>
        /// <param name="dataPackageInfo">Chosen data package to be downloaded</param>
        /// <param name="dataPackageDownload">Current data package download object</param>
        /// <param name="preferences">Applications preferences to be used </param>
        void ShowProductCodeChangeDialog(DataPackageInfo dataPackageInfo, IDataPackageDownload dataPackageDownload, IPreferences preferences);

        /// <summary>
        /// Shows result of Product Code Change
        /// </summary>
        /// <param name="message">Related message</param>
        /// <param name="succeeded">Whether the operation succeeded or not</param>
        /// <param name="error">Exception in case of error</param>
        void ShowProductCodeChangeResult(string message, bool succeeded, Exception error);

        /// <summary>
        /// Sets the data packages
        /// </summary>
        /// <param name="dataPackages">Data packages to be set</param>
        void SetDataPackages(IEnumerable<DataPackage> dataPackages);
    }
}
