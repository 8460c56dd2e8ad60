/*
 * Drives the online data packages dialog. On load it subscribes to selection changes and asks the
 * model for the online package list. When the list arrives, it keeps the packages that
 * PapiDataPackageComparer ranks at or above a reference built from the model's product type and
 * software version, and adds them to the view. Closing sets a cancellation flag that the fetch
 * callback checks before touching the view. A Download click starts the download of the selected
 * package and records its trace in DownloadingDataPackagesTracer.Instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.PapiProductCodeChange.DataPackages;
using Nokia.CareSuite.PlugIns.PapiProductCodeChange.Generic;

namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange.OnlineDataPackagesDialog
{
    public class OnlineDataPackagesDialogPresenter
    {
        private bool cancellationPending;
        private IComparer<DataPackageInfo> dataPackageComparer;
        private IOnlineDataPackagesDialogModel model;
        private IOnlineDataPackagesDialogView view;

        internal OnlineDataPackagesDialogPresenter(IOnlineDataPackagesDialogView view, IOnlineDataPackagesDialogModel model)
        {
            this.cancellationPending = false;

            this.View = view;
            // The view's selector ranks by software version with duplicate checking turned off, so
            // it never raises DataPackageDuplicated.
            this.View.DataPackages.DataPackageSelector =
                new DataPackageSelector(
                    new PapiDataPackageComparer(model.Product, DataPackageComparisonSubjects.SoftwareVersion), false);

            this.Model = model;
            // A separate comparer instance used for filtering in OnGetDataPackagesDone; if it is
            // set to null, that method throws.
            this.DataPackageComparer = new PapiDataPackageComparer(
                                        this.Model.Product, DataPackageComparisonSubjects.SoftwareVersion);
        }

        internal bool CancellationPending
        {
            get
            {
                return this.cancellationPending;
            }
        }

        internal IComparer<DataPackageInfo> DataPackageComparer
        {
            get { return this.dataPackageComparer; }
            set { this.dataPackageComparer = value; }
        }

        private IOnlineDataPackagesDialogModel Model
        {
            get { return this.model; }
            set { this.model = value; }
        }

        private IOnlineDataPackagesDialogView View
        {
            get { return this.view; }
            set { this.view = value; }
        }

        internal void HandleDownloadClick()
        {
            DataPackageInfo selectedDataPackage = this.View.DataPackages.SelectedDataPackage;

            object dataPackageTrace;

            // The model throws ArgumentNullException when nothing is selected.
            // OnDataPackageSelectionChanged enables Download only while a selection exists.
            this.Model.StartDataPackageDownload(selectedDataPackage, out dataPackageTrace);

            // A trace equal to one already registered is not added again.
            DownloadingDataPackagesTracer.Instance.AddTrace(dataPackageTrace);
        }

        internal void HandleFormClosing(FormClosingEventArgs e)
        {
            // Removes the handler added in HandleFormLoading. The flag set by CancelAsync then
            // makes a fetch result that is still pending be ignored.
            this.View.DataPackageSelectionChanged -= new EventHandler<EventArgs>(OnDataPackageSelectionChanged);

            CancelAsync();
        }

        internal void HandleFormLoading()
        {
            // Once the form has been closed, loading does nothing, so no handler is attached and
            // no fetch starts.
            if (this.cancellationPending == true)
                return;

            this.View.DataPackageSelectionChanged += new EventHandler<EventArgs>(OnDataPackageSelectionChanged);

            RunUpdateDataPackagesViewAsync();
        }

        private void CancelAsync()
        {
            this.cancellationPending = true;
        }

        private void OnDataPackageSelectionChanged(object sender, EventArgs e)
        {
            bool downloadEnabled = !(this.View.DataPackages.SelectedDataPackage == null);

            this.View.DownloadEnabled = downloadEnabled;
        }

        private void OnGetDataPackagesDone(IEnumerable<DataPackageInfo> dataPackages)
        {
            if (this.cancellationPending == true)
                return;

            if (this.DataPackageComparer == null)
                throw new InvalidOperationException(
                    "Please set data package comarer.");

            IEnumerable<DataPackageInfo> filteredDataPackages = dataPackages.Where(
                (dataPackage) =>
                {
                    // Reference package with the model's product type and software version and
                    // nulls elsewhere. A package is kept when the comparer, set to the
                    // SoftwareVersion subject, ranks it equal to or above this reference.
                    var standard = new DataPackageInfo(
                        Model.ProductType, null,
                        Model.SoftwareVersion, null, null, null,
                        DataPackageOnlineAvailability.Available);

                    try
                    {
                        int comparerResult = this.DataPackageComparer.Compare(dataPackage, standard);
                        return comparerResult >= 0;
                    }
                    catch (DataPackageCorruptedException)
                    {
                        // A package the comparer reports as corrupted is left out instead of
                        // aborting the whole list.
                        return false;
                    }
                }
            );

            // The filter is lazy, so the comparisons run during this loop. The flag is checked
            // before each Add, so closing the dialog stops adding rows partway through.
            foreach (DataPackageInfo dpInfo in filteredDataPackages)
            {
                if (this.cancellationPending == true)
                    return;

                this.View.DataPackages.Add(dpInfo);
            }

            if (this.cancellationPending == true)
                return;

            // Reached only when the whole list was added without cancellation.
            this.View.ShowLoadingProgress = false;
            this.View.AdjustDataPackagesView();
        }

        private void OnGetDataPackagesError(Exception error)
        {
            // The error is stored on the view and the view is closed; this path does not consult
            // the cancellation flag.
            this.View.Error = error;
            this.View.CloseView();
        }

        private void RunUpdateDataPackagesViewAsync()
        {
            // The fetch reports back through OnGetDataPackagesDone on success or
            // OnGetDataPackagesError on failure.
            this.Model.BeginGetDataPackages(OnGetDataPackagesDone, OnGetDataPackagesError);
        }
    }
}
