using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.Preferences;
using DataPackage = Nokia.CareSuite.PlugIns.DataPackageAccess.DataPackage;

namespace Nokia.CareSuite.PlugIns.SirrahProductCodeChange
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// View contract for the main product code change page. Most state is set-only, pushed by the
    /// presenter.
    /// </summary>
    internal interface ISirrahProductCodeChangeView
    {
        event EventHandler<System.EventArgs> AutomaticUpdateChanged;

        event EventHandler<System.EventArgs> DataPackageSelectionChanged;

        /// <summary>
        /// Readable and settable so the presenter can restore the stored preference and read the
        /// user's change after AutomaticUpdateChanged.
        /// </summary>
        bool AutomaticUpdate { get; set; }

        [SuppressMessage(
            "Microsoft.Naming",
            "CA1726:UsePreferredTerms",
            MessageId = "Version",
            Justification = "Version naming is adequately used.")]
        string CurrentSoftwareVersion { set; }

        string CurrentProductCode { set; }

        bool StartEnabled { set; }

        bool UpdateEnabled { set; }

        /// <summary>
        /// Read by the presenter when DataPackageSelectionChanged fires; may be null when nothing
        /// is selected.
        /// </summary>
        DataPackage SelectedDataPackage { get; }

        IEnumerable<DataPackage> AvailableDataPackages { set; }

        /// <summary>
        /// Creates a new <see cref="TaskScheduler"/> based on the current
        /// synchronization context.
        /// </summary>
        /// <returns>A scheduler instance.</returns>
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

        /// <summary>
        /// The success flag lets one method present both a positive and a negative outcome with the
        /// same message area.
        /// </summary>
        void ShowSoftwareUpdateSucceeded(string message, bool success);

        /// <summary>
        /// The exception is passed alongside the message so the view can offer error details.
        /// </summary>
        void ShowSoftwareUpdateFailed(string message, Exception exception);

        /// <summary>
        /// Informs the view that it should open the ProductCodeChangeDialog which will
        /// take over the view in order to handle the product code change process.
        /// </summary>
        /// <param name="dataPackageInfo">
        /// The DataPackageInfo containing the info regarding the new product code.
        /// </param>
        /// <param name="dataPackageDownload">Download plugin used to download the data
        /// packages.</param>
        /// <param name="preferences">Preferences containing information used during
        /// the dialog process.</param>
        void ShowProductCodeChangeDialog(
            DataPackageInfo dataPackageInfo,
            IDataPackageDownload dataPackageDownload,
            IPreferences preferences);

        /// <summary>
        /// Informs the view that it should update the state of the objects on the initial
        /// product code change dialog to reflect the result of the product code change
        /// process that had taken place on the product code change dialog.
        /// </summary>
        /// <param name="message">The message to be presented to the user.</param>
        /// <param name="succeeded">A flag which marks if the product code change 
        /// succeeded or not.</param>
        /// <param name="error">The exception that was thrown if the product code change
        /// process failed, or null if the process succeeded.</param>
        void ShowProductCodeChangeResult(string message, bool succeeded, Exception error);

        /// <summary>
        /// Displays the specified data packages in the dialog.
        /// </summary>
        /// <param name="dataPackages">The data packages.</param>
        void SetDataPackages(IEnumerable<DataPackage> dataPackages);

        /// <summary>
        /// Shows a message indicating that there was an error checking data package
        /// availability.
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        void ShowAvailabilityErrorMessage(string errorMessage);

        /// <summary>
        /// Informs the view to set the states of the start button regarding the
        /// refurbish logger
        /// </summary>
        /// <param name="refurbishAvailable">
        /// Indicator whether the refurbish logger
        /// is available
        /// </param>
        void SetStartButtonState(bool refurbishAvailable);
    }
}
