/*
 * Fills the online data packages dialog when it opens, and downloads the package the user selects.
 * A list that arrives after the dialog closed is dropped.
 */
namespace Nokia.CareSuite.PlugIns.PapiRecovery.OnlineDataPackagesDialog
{
    using System;
    using System.Collections.Generic;

    internal sealed class OnlineDataPackagesDialogPresenter
    {
        private readonly IOnlineDataPackagesDialogView view;
        private readonly IOnlineDataPackagesDialogModel model;
        private bool closed;

        public OnlineDataPackagesDialogPresenter(IOnlineDataPackagesDialogView view, IOnlineDataPackagesDialogModel model)
        {
            this.view = view;
            this.model = model;
        }

        public void HandleFormLoading()
        {
            view.DataPackageSelectionChanged += HandleDataPackageSelectionChanged;
            view.DataPackages.Clear();
            view.ShowLoadingProgress = true;
            model.BeginGetDataPackages(HandleGetDataPackagesDone, HandleGetDataPackagesError);
        }

        public void HandleFormClosing()
        {
            closed = true;
            view.DataPackageSelectionChanged -= HandleDataPackageSelectionChanged;
        }

        public void HandleDownloadClick()
        {
            object dataPackageTrace;
            model.StartDataPackageDownload(view.DataPackages.SelectedDataPackage, out dataPackageTrace);
        }

        private void HandleDataPackageSelectionChanged(object sender, System.EventArgs e)
        {
            view.DownloadEnabled = view.DataPackages.SelectedDataPackage != null;
        }

        private void HandleGetDataPackagesDone(IEnumerable<SoftwareVersionItem> dataPackages)
        {
            if (closed)
            {
                return;
            }

            view.DataPackages.Add(dataPackages);
            view.ShowLoadingProgress = false;
            view.AdjustInstalledDataPackagesView();
        }

        private void HandleGetDataPackagesError(Exception error)
        {
            HandleGetDataPackagesDone(new List<SoftwareVersionItem>());
            if (!closed)
            {
                view.ShowError(error);
            }
        }
    }
}
