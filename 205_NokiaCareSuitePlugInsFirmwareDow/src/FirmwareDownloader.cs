using System;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.PlugIns.FiRe;

namespace Nokia.CareSuite.PlugIns.FirmwareDownload
{
    /// <summary>
    /// Downloads firmware (variant packages) in the background.
    /// </summary>
    internal interface IFirmwareDownloader
    {
        event EventHandler<FirmwareDownloadStartedEventArgs> DownloadStarted;

        event EventHandler<FirmwareDownloadCompletedEventArgs> DownloadCompleted;

        void DownloadAsync(FirmwareDownloadParameters parameters);
    }

    /// <summary>
    /// Whether the service package was updated with a firmware download.
    /// </summary>
    internal enum ServicePackageUpdateStatus
    {
        /// <summary>No service package update was done.</summary>
        NotUpdated
    }

    /// <summary>
    /// Downloads firmware through the application's download manager, which reports it in the
    /// downloads list, and tells when a download it queued is completed.
    /// </summary>
    internal class FirmwareDownloader : IFirmwareDownloader
    {
        private readonly IDownloadManager downloadManager;
        private readonly IFiRe fiRe;

        public FirmwareDownloader(IDownloadManager downloadManager, IFiRe fiRe)
        {
            if (downloadManager == null)
            {
                throw new ArgumentNullException("downloadManager");
            }

            this.downloadManager = downloadManager;
            this.fiRe = fiRe;
        }

        public event EventHandler<FirmwareDownloadStartedEventArgs> DownloadStarted;

        public event EventHandler<FirmwareDownloadCompletedEventArgs> DownloadCompleted;

        public void DownloadAsync(FirmwareDownloadParameters parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }

            var task = new VariantPackageDownloadTask(
                parameters.ProductType,
                parameters.ProductCode,
                parameters.SoftwareVersion,
                true,
                parameters.DownloadOptionalFiles,
                parameters.DownloadDirectoryPath);

            EventHandler<DownloadTaskChangedEventArgs> completed = null;
            completed = (sender, e) =>
            {
                if (!Equals(e.Task.Id, task.Id))
                {
                    return;
                }

                this.downloadManager.DownloadCompleted -= completed;
                var handler = this.DownloadCompleted;
                if (handler != null)
                {
                    handler(this, new FirmwareDownloadCompletedEventArgs(
                        parameters,
                        ServicePackageUpdateStatus.NotUpdated,
                        null,
                        e.Task.Error,
                        e.Task.BytesReceived,
                        e.Task.State == DownloadTaskState.Canceled));
                }
            };
            this.downloadManager.DownloadCompleted += completed;

            var started = this.DownloadStarted;
            if (started != null)
            {
                started(this, new FirmwareDownloadStartedEventArgs(parameters));
            }

            this.downloadManager.StartDownload(task);
        }
    }
}
