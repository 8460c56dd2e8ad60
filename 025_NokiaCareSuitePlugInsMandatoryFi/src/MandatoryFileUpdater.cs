/*
 * Exposes the mandatory file update as an exported MEF part. Each UpdateMandatoryFilesAsync call
 * resolves the download folder from preferences, then creates and starts a
 * MandatoryFileUpdateTask. The task calls back into the private On... methods here, which raise
 * matching public events carrying the caller's userState, so that overlapping updates can be told
 * apart. These events are raised on the task's background threads while that task holds its own
 * lock. A task stays in the tasks list from start until its completion event has been raised.
 */
namespace Nokia.CareSuite.PlugIns.MandatoryFileUpdater
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.DataPackages.DownloadManager;
    using Nokia.CareSuite.PlugIns.FiRe;
    using Nokia.CareSuite.Preferences;

    [Export(typeof(IMandatoryFileUpdater))]
    public sealed partial class MandatoryFileUpdater : IMandatoryFileUpdater
    {
        private readonly IFiRe fiRe;

        private readonly IDownloadManager downloadManager;

        private readonly IPreferences preferences;

        /// <summary>
        /// Holds references to running tasks; guarded by locking the list itself.
        /// </summary>
        private readonly List<MandatoryFileUpdateTask> tasks = new List<MandatoryFileUpdateTask>();

        /// <summary>
        /// Used by MEF for construction; a null dependency throws at once.
        /// </summary>
        [ImportingConstructor]
        public MandatoryFileUpdater(IFiRe fiRe, IDownloadManager downloadManager, IPreferences preferences)
        {
            if (fiRe == null)
            {
                throw new ArgumentNullException("fiRe");
            }

            if (downloadManager == null)
            {
                throw new ArgumentNullException("downloadManager");
            }

            if (preferences == null)
            {
                throw new ArgumentNullException("preferences");
            }

            this.fiRe = fiRe;
            this.downloadManager = downloadManager;
            this.preferences = preferences;
        }

        public event EventHandler<AsyncStartingEventArgs> VariantFileInformationRetrievalStarting;

        public event EventHandler<AsyncCompletedEventArgs> VariantFileInformationRetrievalCompleted;

        public event EventHandler<AsyncStartingEventArgs> ServiceFileInformationRetrievalStarting;

        public event EventHandler<AsyncCompletedEventArgs> ServiceFileInformationRetrievalCompleted;

        public event EventHandler<DownloadStartingEventArgs> VariantFileDownloadStarting;

        public event EventHandler<DownloadProgressChangedEventArgs> VariantFileDownloadProgressChanged;

        public event EventHandler<AsyncCompletedEventArgs> VariantFileDownloadCompleted;

        public event EventHandler<DownloadStartingEventArgs> ServiceFileDownloadStarting;

        public event EventHandler<DownloadProgressChangedEventArgs> ServiceFileDownloadProgressChanged;

        public event EventHandler<AsyncCompletedEventArgs> ServiceFileDownloadCompleted;

        public event EventHandler<AsyncStartingEventArgs> ServiceFileUnzipStarting;

        public event EventHandler<AsyncCompletedEventArgs> ServiceFileUnzipCompleted;

        public event EventHandler<AsyncCompletedEventArgs> MandatoryFileUpdateCompleted;

        /// <summary>
        /// Returns right after starting the task, and results arrive only through the events. A
        /// null dataPackage throws synchronously.
        /// </summary>
        public void UpdateMandatoryFilesAsync(DataPackageInfo dataPackage, object userState)
        {
            if (dataPackage == null)
            {
                throw new ArgumentNullException("dataPackage");
            }

            // Replaces the case-sensitive "$(CommonApplicationData)" token in the stored path with
            // this machine's common application data folder. Other text in the preference is kept
            // unchanged.
            string downloadDirectoryPath = this.preferences.GetApplicationPreferenceAccessor()
                .Read<string>("DataPackagesDownloadPath")
                .Replace("$(CommonApplicationData)", Sys.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));

            var task = new MandatoryFileUpdateTask(
                this,
                this.fiRe,
                this.downloadManager,
                dataPackage,
                downloadDirectoryPath,
                userState);

            // The task is added before Start, so it is already in the list when a completion
            // callback tries to remove it.
            lock (this.tasks)
            {
                this.tasks.Add(task);
            }

            task.Start();
        }

        /// <summary>
        /// Removal sits in finally, so a throwing handler cannot leave the task in the list. The
        /// exception still propagates to the task continuation that called this.
        /// </summary>
        private void OnMandatoryFileUpdateCompleted(MandatoryFileUpdateTask task, Exception error, bool canceled)
        {
            try
            {
                var handler = this.MandatoryFileUpdateCompleted;
                if (handler != null)
                {
                    handler(this, new AsyncCompletedEventArgs(error, canceled, task.UserState));
                }
            }
            finally
            {
                lock (this.tasks)
                {
                    this.tasks.Remove(task);
                }
            }
        }

        private void OnVariantFileDownloadCompleted(MandatoryFileUpdateTask task, Exception error, bool canceled)
        {
            // The handler is copied to a local so that an unsubscribe between the null check and
            // the call cannot make it null.
            var handler = this.VariantFileDownloadCompleted;
            if (handler != null)
            {
                handler(this, new AsyncCompletedEventArgs(error, canceled, task.UserState));
            }
        }

        private void OnServiceFileDownloadCompleted(MandatoryFileUpdateTask task, Exception error, bool canceled)
        {
            var handler = this.ServiceFileDownloadCompleted;
            if (handler != null)
            {
                handler(this, new AsyncCompletedEventArgs(error, canceled, task.UserState));
            }
        }

        private void OnVariantFileDownloadProgressChanged(MandatoryFileUpdateTask task, long bytesReceived, long totalBytesToReceive)
        {
            var handler = this.VariantFileDownloadProgressChanged;
            if (handler != null)
            {
                handler(this, new DownloadProgressChangedEventArgs(bytesReceived, totalBytesToReceive, task.UserState));
            }
        }

        private void OnServiceFileDownloadProgressChanged(MandatoryFileUpdateTask task, long bytesReceived, long totalBytesToReceive)
        {
            var handler = this.ServiceFileDownloadProgressChanged;
            if (handler != null)
            {
                handler(this, new DownloadProgressChangedEventArgs(bytesReceived, totalBytesToReceive, task.UserState));
            }
        }

        private void OnVariantFileDownloadStarting(MandatoryFileUpdateTask task, long totalBytesToReceive)
        {
            var handler = this.VariantFileDownloadStarting;
            if (handler != null)
            {
                handler(this, new DownloadStartingEventArgs(totalBytesToReceive, task.UserState));
            }
        }

        private void OnServiceFileDownloadStarting(MandatoryFileUpdateTask task, long totalBytesToReceive)
        {
            var handler = this.ServiceFileDownloadStarting;
            if (handler != null)
            {
                handler(this, new DownloadStartingEventArgs(totalBytesToReceive, task.UserState));
            }
        }

        private void OnServiceFileUnzipStarting(MandatoryFileUpdateTask task)
        {
            var handler = this.ServiceFileUnzipStarting;
            if (handler != null)
            {
                handler(this, new AsyncStartingEventArgs(task.UserState));
            }
        }

        private void OnServiceFileUnzipCompleted(MandatoryFileUpdateTask task, Exception error, bool canceled)
        {
            var handler = this.ServiceFileUnzipCompleted;
            if (handler != null)
            {
                handler(this, new AsyncCompletedEventArgs(error, canceled, task.UserState));
            }
        }

        private void OnVariantFileInformationRetrievalStarting(MandatoryFileUpdateTask task)
        {
            var handler = this.VariantFileInformationRetrievalStarting;
            if (handler != null)
            {
                handler(this, new AsyncStartingEventArgs(task.UserState));
            }
        }

        private void OnVariantFileInformationRetrievalCompleted(MandatoryFileUpdateTask task, Exception error, bool canceled)
        {
            var handler = this.VariantFileInformationRetrievalCompleted;
            if (handler != null)
            {
                handler(this, new AsyncCompletedEventArgs(error, canceled, task.UserState));
            }
        }

        private void OnServiceFileInformationRetrievalStarting(MandatoryFileUpdateTask task)
        {
            var handler = this.ServiceFileInformationRetrievalStarting;
            if (handler != null)
            {
                handler(this, new AsyncStartingEventArgs(task.UserState));
            }
        }

        private void OnServiceFileInformationRetrievalCompleted(MandatoryFileUpdateTask task, Exception error, bool canceled)
        {
            var handler = this.ServiceFileInformationRetrievalCompleted;
            if (handler != null)
            {
                handler(this, new AsyncCompletedEventArgs(error, canceled, task.UserState));
            }
        }
    }
}
