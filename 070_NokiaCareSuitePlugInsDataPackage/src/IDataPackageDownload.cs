/*
 * Download of data packages from the firmware repository, shared with the plug-ins through the
 * composition container. Holds the members that its callers use.
 */
namespace Nokia.CareSuite.PlugIns.DataPackageDownload
{
    using System;
    using Nokia.CareSuite.DataPackages;

    /// <summary>
    /// Downloads data packages.
    /// </summary>
    public interface IDataPackageDownload
    {
        /// <summary>
        /// Occurs when the download has completed, failed or was canceled.
        /// </summary>
        event EventHandler<DownloadVariantPackageCompletedEventArgs> DownloadVariantPackageCompleted;

        /// <summary>
        /// Occurs when the progress of the download has changed.
        /// </summary>
        event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        /// <summary>
        /// Gets the checker of the downloaded files.
        /// </summary>
        IDataPackageChecker DataPackageChecker { get; }

        /// <summary>
        /// Starts the download of the variant package of the data package.
        /// </summary>
        /// <param name="dataPackageInfo">The data package.</param>
        void DownloadVariantPackageAsync(DataPackageInfo dataPackageInfo);

        /// <summary>
        /// Stops waiting for the download.
        /// </summary>
        /// <param name="continueDownload">If set to <c>true</c> the download goes on in the download manager; otherwise it is canceled.</param>
        void CancelAsync(bool continueDownload);
    }
}
