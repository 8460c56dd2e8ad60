namespace Nokia.CareSuite.PlugIns.PelravikRecovery.OnlineDataPackagesDialog
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    
    /// <summary>
    /// Presenter of the online data package selection dialog
    /// </summary>
    public class OnlineDataPackagesDialogPresenter
    {
        #region fields 

        /// <summary>
        /// indicates whether all queued actions should be canceled due to user pressing cancel button
        /// </summary>
        private bool cancellationPending;
        #endregion
        
        #region ctor
        /// <summary>
        /// Creates a new instance of <see cref="OnlineDataPackagesDialogPresenter"/>
        /// </summary>
        /// <param name="view">dialog view</param>
        /// <param name="model">dialog model</param>
        internal OnlineDataPackagesDialogPresenter(
            IOnlineDataPackagesDialogView view,
            IOnlineDataPackagesDialogModel model)
        {
            this.cancellationPending = false;

            this.View = view;
            this.Model = model;
        }
        #endregion
        
        #region Properties
        /// <summary>
        /// Dialog model
        /// </summary>
        private IOnlineDataPackagesDialogModel Model { get; set; }

        /// <summary>
        /// Dialog view
        /// </summary>
        private IOnlineDataPackagesDialogView View { get; set; }
        #endregion
        
        #region Methods
        /// <summary>
        /// Starts to download selected package 
        /// </summary>
        internal void HandleDownloadClick()
        {
            SoftwareVersionItem selectedDataPackage = this.View.DataPackages.SelectedDataPackage;
            object callback;
            this.Model.StartDataPackageDownload(selectedDataPackage, out callback);
        }

        /// <summary>
        /// Dialog closing handler
        /// </summary>
        /// <param name="e">event args</param>
        internal void HandleFormClosing(FormClosingEventArgs e)
        {
            this.View.DataPackageSelectionChanged -= this.OnDataPackageSelectionChanged;
            this.CancelAsync();
        }

        /// <summary>
        /// Dialog loading handler
        /// </summary>
        internal void HandleFormLoading()
        {
            this.View.DataPackageSelectionChanged += this.OnDataPackageSelectionChanged;
            this.RunUpdateDataPackagesViewAsync();
        }
        
        /// <summary>
        /// Cancels any enqueued asynchronous operations
        /// </summary>
        private void CancelAsync()
        {
            this.cancellationPending = true;
        }

        /// <summary>
        /// DataPackage selection change handler
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void OnDataPackageSelectionChanged(object sender, EventArgs e)
        {
            this.View.DownloadEnabled = this.View.DataPackages.SelectedDataPackage != null;
        }

        /// <summary>
        /// Completion handler for <see cref="IOnlineDataPackagesDialogModel.BeginGetDataPackages"/> call.
        /// </summary>
        /// <param name="dataPackages">retrieved data packages</param>
        private void OnGetDataPackagesDone(IEnumerable<SoftwareVersionItem> dataPackages)
        {
            if (this.cancellationPending)
            {
                return;
            }

            foreach (SoftwareVersionItem item in dataPackages)
            {
                if (this.cancellationPending)
                {
                    break;
                }

                this.View.DataPackages.Add(item);
            }

            if (this.cancellationPending)
            {
                return;
            }

            this.View.ShowLoadingProgress = false;
            this.View.AdjustInstalledDataPackagesView();
        }

        /// <summary>
        /// Error handler for <see cref="IOnlineDataPackagesDialogModel.BeginGetDataPackages"/> call
        /// </summary>
        /// <param name="error">error information</param>
        private void OnGetDataPackagesError(Exception error)
        {
            this.OnGetDataPackagesDone(new List<SoftwareVersionItem>());
            if (this.cancellationPending)
            {
                return;
            }

            this.View.ShowError(error);
        }

        /// <summary>
        /// Starts asynchronous data packages retrieval
        /// </summary>
        private void RunUpdateDataPackagesViewAsync()
        {
            if (this.cancellationPending)
            {
                return;
            }

            this.View.DataPackages.Clear();
            this.Model.BeginGetDataPackages(this.OnGetDataPackagesDone, this.OnGetDataPackagesError);
        }
        #endregion
    }
}
