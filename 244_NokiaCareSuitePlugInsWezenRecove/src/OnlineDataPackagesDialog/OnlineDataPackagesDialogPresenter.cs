/*
 * Drives the online data package dialog. On load it subscribes to the view's selection event,
 * clears the list and asks the model to fetch packages asynchronously. The done or error callback
 * then fills the view list, hides the loading indicator and resizes the columns. Closing
 * unsubscribes and sets a cancellation flag that each callback step checks, so results that arrive
 * after close are dropped instead of being written into a closing form. Selection changes toggle
 * the Download button, and a download click passes the selected item to the model.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.WezenRecovery.OnlineDataPackagesDialog {
    using EventArgs = System.EventArgs;

    public class OnlineDataPackagesDialogPresenter {
        /// <summary>
        /// Set once on close and never reset. It is checked before and during every list update, so
        /// late model callbacks stop touching the view.
        /// </summary>
        private bool cancellationPending;

        internal OnlineDataPackagesDialogPresenter(IOnlineDataPackagesDialogView view, IOnlineDataPackagesDialogModel model) {
            cancellationPending = false;
            View = view;
            Model = model;
        }
        private IOnlineDataPackagesDialogModel Model { get; set; }
        private IOnlineDataPackagesDialogView View { get; set; }
        internal void HandleDownloadClick() {
            SoftwareVersionItem selected = View.DataPackages.SelectedDataPackage;
            object result;
            // The out result is discarded; nothing the model reports back is used here.
            Model.StartDataPackageDownload(selected, out result);
        }
        internal void HandleFormClosing(FormClosingEventArgs e) {
            View.DataPackageSelectionChanged -= OnDataPackageSelectionChanged;
            CancelAsync();
        }
        internal void HandleFormLoading() {
            View.DataPackageSelectionChanged += OnDataPackageSelectionChanged;
            RunUpdateDataPackagesViewAsync();
        }
        private void CancelAsync() {
            cancellationPending = true;
        }
        private void OnDataPackageSelectionChanged(object sender, EventArgs e) {
            // Download is enabled only while a row is selected; a cleared list has no selection,
            // so it disables the button.
            View.DownloadEnabled = View.DataPackages.SelectedDataPackage != null;
        }
        private void OnGetDataPackagesDone(IEnumerable<SoftwareVersionItem> dataPackages) {
            if (cancellationPending) {
                return;
            }
            foreach (SoftwareVersionItem item in dataPackages) {
                if (cancellationPending) {
                    return;
                }
                View.DataPackages.Add(item);
            }
            if (cancellationPending) {
                return;
            }
            View.ShowLoadingProgress = false;
            View.AdjustInstalledDataPackagesView();
        }
        private void OnGetDataPackagesError(Exception error) {
            // Runs the success path with an empty list first, so the loading indicator is hidden
            // and the columns adjusted even on failure. The error is then shown unless closing has
            // started.
            OnGetDataPackagesDone(new List<SoftwareVersionItem>());
            if (cancellationPending) {
                return;
            }
            View.ShowError(error);
        }
        private void RunUpdateDataPackagesViewAsync() {
            if (cancellationPending) {
                return;
            }
            View.DataPackages.Clear();
            Model.BeginGetDataPackages(OnGetDataPackagesDone, OnGetDataPackagesError);
        }
    }
}
