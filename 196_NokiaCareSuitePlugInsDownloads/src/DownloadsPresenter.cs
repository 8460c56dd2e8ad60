/*
 * Connects the downloads view to the download model. Model events add, update and complete rows in
 * the view, and view commands cancel, remove or open the selected download. Each model event wraps
 * its task in a new DownloadTaskAdapter before it reaches the view, so the view gets freshly
 * computed text and product type every time. The constructor subscribes to the three model events,
 * so handlers run as soon as the presenter exists.
 */
using System.IO;
using System.Windows.Forms;
using Nokia.CareSuite.DataPackages.DownloadManager;

namespace Nokia.CareSuite.PlugIns.Downloads
{
    internal sealed class DownloadsPresenter
    {
        private readonly IDownloadsView view;
        private readonly IDownloadsModel model;

        public DownloadsPresenter(IDownloadsView view, IDownloadsModel model)
        {
            this.view = view;
            this.model = model;
            this.model.DownloadStarted += this.HandleModelDownloadStarted;
            this.model.DownloadProgressChanged += this.HandleModelDownloadProgressChanged;
            this.model.DownloadCompleted += this.HandleModelDownloadCompleted;
        }

        public void HandleViewCancelMenuItemClicked()
        {
            var item = this.view.GetSelectedDownload();
            // Cancelling goes through the model; the row stays in the view until its state
            // changes.
            this.model.CancelDownload(item.Task);
        }

        public void HandleViewCancelColumnClick()
        {
            var item = this.view.GetSelectedDownload();
            // Same action as the cancel menu item, reached from the cancel column.
            this.model.CancelDownload(item.Task);
        }

        public void HandleViewRemoveMenuItemClicked()
        {
            var item = this.view.GetSelectedDownload();
            // Remove only drops the row from the view; the model is not called.
            this.view.RemoveDownload(item);
        }

        public void HandleViewOpenDownloadLocationMenuItemClicked()
        {
            var item = this.view.GetSelectedDownload();
            // With DownloadDirectory C:\Downloads and product type X1, Explorer opens
            // C:\Downloads\X1.
            var path = PrepareDownloadLocationPath(item.Task, item.ProductType);
            this.model.OpenWindowsExplorer(path);
        }

        public void HandleViewFormClosing(FormClosingEventArgs e)
        {
            // User is trying to close the view, but we just want to hide it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                this.view.HideForm();
                // Setting Cancel keeps the form alive so it can be shown again. Other close
                // reasons, such as application exit, still close it.
                e.Cancel = true;
            }
        }

        public void HandleViewCancelAllMenuItemClicked()
        {
            this.model.CancelAllDownloads();
        }

        public void HandleViewRemoveAllCompletedMenuItemClicked()
        {
            var downloads = this.view.GetAllDownloads();
            foreach (var download in downloads)
            {
                // Canceled rows count as finished too, so both Completed and Canceled rows are
                // removed.
                var isTaskCompleted = (download.Task.State == DownloadTaskState.Completed) ||
                 (download.Task.State == DownloadTaskState.Canceled);
                if (isTaskCompleted)
                {
                    this.view.RemoveDownload(download);
                }
            }
        }

        public void HandleViewContextMenuShowing()
        {
            var item = this.view.GetSelectedDownload();
            var isTaskCompleted = (item.Task.State == DownloadTaskState.Completed) ||
                (item.Task.State == DownloadTaskState.Canceled);
            // Cancel is offered only for unfinished tasks and Remove only for finished ones, so
            // exactly one of the two shows.
            this.view.SetCancelMenuItemVisibility(!isTaskCompleted);
            this.view.SetRemoveMenuItemVisibility(isTaskCompleted);
        }

        /// <summary>
        /// Get the path to where the download should go.
        /// </summary>
        private static string PrepareDownloadLocationPath(DownloadTask task, string productType)
        {
            // A null or empty product type means no subfolder is added.
            if (!string.IsNullOrEmpty(productType))
            {
                return Path.Combine(task.DownloadDirectory, productType);
            }
            else
            {
                return task.DownloadDirectory;
            }
        }

        private void HandleModelDownloadStarted(object sender, DownloadTaskChangedEventArgs e)
        {
            this.view.AddDownloadTask(new DownloadTaskAdapter(e.Task));
        }

        private void HandleModelDownloadProgressChanged(object sender, DownloadTaskChangedEventArgs e)
        {
            this.view.UpdateDownloadTask(new DownloadTaskAdapter(e.Task));
        }

        private void HandleModelDownloadCompleted(object sender, DownloadTaskChangedEventArgs e)
        {
            this.view.CompleteDownloadTask(new DownloadTaskAdapter(e.Task));
        }
    }
}
