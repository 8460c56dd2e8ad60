namespace Nokia.CareSuite.PlugIns.Downloads
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// This interface is for the View component of the Downloads PlugIn.
    /// It provides the controller a set of methods to switch the View into the state which the Model demands.
    /// </summary>
    internal interface IDownloadsView
    {
        /// <summary>
        /// Adds the file download item.
        /// </summary>
        /// <param name="task">The task.</param>
        void AddDownloadTask(DownloadTaskAdapter task);

        /// <summary>
        /// Updates the file download item.
        /// </summary>
        /// <param name="task">The task.</param>
        void UpdateDownloadTask(DownloadTaskAdapter task);

        /// <summary>
        /// Completes the file download item.
        /// </summary>
        /// <param name="task">The task.</param>
        void CompleteDownloadTask(DownloadTaskAdapter task);

        /// <summary>
        /// Hide the form.
        /// </summary>
        void HideForm();

        /// <summary>
        /// Gets the current selected task.
        /// </summary>
        DownloadTaskAdapter GetSelectedDownload();

        /// <summary>
        /// Gets all downloads.
        /// </summary>
        ReadOnlyCollection<DownloadTaskAdapter> GetAllDownloads();

        /// <summary>
        /// Sets the visibility of Cancel menu item.
        /// </summary>
        /// <param name="visible">if set to <c>true</c> to show the Cancel menu item.</param>
        void SetCancelMenuItemVisibility(bool visible);

        /// <summary>
        /// Sets the visibility of Remove menu item.
        /// </summary>
        /// <param name="visible">if set to <c>true</c> to show the Remove menu item.</param>
        void SetRemoveMenuItemVisibility(bool visible);

        /// <summary>
        /// Removes the download task.
        /// </summary>
        /// <param name="task">The task.</param>
        void RemoveDownload(DownloadTaskAdapter task);
    }
}
