/*
 * Drives the refurbish progress dialog. Loading the dialog starts the data package download. A
 * successful download leads through device-connection and battery checks to the refurbish run. A
 * completed or cancelled run closes the view and, unless it was cancelled, sends a report. Two
 * stopwatches time the download and the refurbish. A manual-reset event is signalled except while
 * the cancel confirmation is open, so the download-completed handler waits for the user's cancel
 * answer before it reads the cancel flags.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.PelravikRefurbish.Properties;
using Nokia.CareSuite.Reporting.FiReReporting;

namespace Nokia.CareSuite.PlugIns.PelravikRefurbish.RefurbishDialog
{
    internal sealed class RefurbishDialogPresenter
    {
        #region Private fields

        private readonly IRefurbishDialogView view;
        private readonly IRefurbishDialogModel model;

        /// <summary>
        /// Set when the user answers Yes or No to the cancel confirmation, and read when the
        /// download completes.
        /// </summary>
        private bool refurbishCanceled;
        /// <summary>
        /// Set only by the Yes answer, which closes the dialog at once. It stops the
        /// download-completed handler from completing a second time.
        /// </summary>
        private bool completedEventRaised;

        /// <summary>
        /// Replaced after a successful download by a fresh instance that carries the download
        /// duration. A failed download therefore reports the instance created in the constructor.
        /// </summary>
        private ReportData reportData;

        /// <summary>
        /// Starts signalled, so the download handler does not block when no cancel confirmation was
        /// ever shown.
        /// </summary>
        private readonly ManualResetEvent waitForCancelResultResetEvent = new ManualResetEvent(true);

        private readonly Stopwatch downloadStopwatch = new Stopwatch();
        private readonly Stopwatch refurbishStopwatch = new Stopwatch();

        #endregion

        #region Constructor

        public RefurbishDialogPresenter(IRefurbishDialogView view, IRefurbishDialogModel model)
        {
            this.view = view;
            this.model = model;

            reportData = new ReportData(Resources.Feature_DisplayName);

            this.model.RefurbishProgressChanged += HandleRefurbishProgressChanged;
            this.model.DownloadDataPackageCompleted += HandleDownloadDataPackageCompleted;
            this.model.DownloadProgressChanged += HandleDownloadProgressChanged;
            this.model.RefurbishCompleted += HandleRefurbishCompleted;
            this.model.RefurbishActionRequested += HandleModelRefurbishActionRequested;
            this.model.RefurbishLoggerWarningAvailable += HandleWarningAvailable;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Starts the download timer and the download, and shows zero progress. Cancel stays
        /// disabled until the first download progress event.
        /// </summary>
        public void OnRefurbishDialogLoad()
        {
            downloadStopwatch.Reset();
            downloadStopwatch.Start();

            model.DownloadDataPackageAsync();

            view.SetProgress(0, Resources.Dialog_SetProgress_Verification);
            view.SetCancelButtonEnabled(false);
        }

        public void OnCancelButtonClick()
        {          
            // Held unsignalled while the user decides, so a download completion that arrives
            // meanwhile waits for the answer.
            waitForCancelResultResetEvent.Reset();

            string message = Resources.CancelDownloadConfirmationDialog_Message;
            string title = Resources.CancelDownloadConfirmationDialog_Title;
            DialogResult result = view.ShowUserInteractionDialog(message, title, MessageBoxButtons.YesNoCancel);
            // Yes and No both cancel. Cancel dismisses the question and the download goes on. Only
            // Yes closes the dialog right here.
            refurbishCanceled = result == DialogResult.Yes || result == DialogResult.No;
            completedEventRaised = result == DialogResult.Yes;

            waitForCancelResultResetEvent.Set();

            switch (result) 
            {
                case DialogResult.Yes:
                    // Passes true to the model and closes the dialog as cancelled at once, which
                    // sends no report.
                    model.CancelDataPackageDownload(true);
                    HandleRefurbishCompleted(model, new AsyncCompletedEventArgs(null, true, null));
                    break;
                case DialogResult.No:
                    // Closing is left to the download-completed handler, which sees
                    // refurbishCanceled and, because completedEventRaised is false, completes as
                    // cancelled.
                    model.CancelDataPackageDownload(false);
                    break;
            }
        }

        #endregion

        #region WorkerForm event handlers

        private void HandleDownloadProgressChanged(object sender, DataPackageDownload.ProgressChangedEventArgs e)
        {
            // The handler unsubscribes itself, so the cancel button is enabled only on the first
            // progress event.
            model.DownloadProgressChanged -= HandleDownloadProgressChanged;
            view.SetCancelButtonEnabled(true);
        }

        private void HandleDownloadDataPackageCompleted(object sender, DownloadVariantPackageCompletedEventArgs e)
        {
            // Blocks while a cancel confirmation is open, so the flags below reflect the user's
            // answer.
            waitForCancelResultResetEvent.WaitOne();
            // e.Cancelled covers a cancel from the download itself, and refurbishCanceled covers
            // the user's Yes or No. If the download failed or was cancelled and the Yes path has
            // not already closed the dialog, completion is raised with the download's error.
            bool dataPackageCanceled = e.Cancelled || refurbishCanceled;
            view.SetCancelButtonEnabled(false);
            if (!dataPackageCanceled && e.Error == null)
            {
                downloadStopwatch.Stop();
                waitForCancelResultResetEvent.WaitOne();

                reportData = new ReportData(Resources.Feature_DisplayName)
                {
                    DownloadDuration = downloadStopwatch.ElapsedMilliseconds
                };

                // Asks the device again after each Retry; answering Cancel ends the flow as
                // cancelled.
                while (!model.IsDeviceConnected())
                {
                    string message = Resources.ConnectionLostWithDeviceMessage;
                    string title = Resources.Feature_DisplayName;
                    DialogResult result = view.ShowUserInteractionDialog(message, title, MessageBoxButtons.RetryCancel);
                    if (result == DialogResult.Cancel)
                    {
                        model.CancelDataPackageDownload(true);
                        // These args are passed where AsyncCompletedEventArgs is expected, so the
                        // type derives from it.
                        HandleRefurbishCompleted(model, new DownloadVariantPackageCompletedEventArgs(null, true));
                        return;
                    }
                }

                // Retry reads the level again, Abort cancels, and Ignore leaves the loop. For
                // example, if the reading stays null and the user picks Ignore, the next loop
                // tests null == false, which is false under lifted comparison, so that loop is
                // skipped and refurbishing starts.
                while (model.IsBatteryLevelEnough() == null)
                {
                    string message = Resources.RefurbishCantReadBatteryMessage;
                    string title = Resources.RefurbishCantReadBatteryTitle;
                    DialogResult answer = view.ShowUserInteractionDialog(message, title, MessageBoxButtons.AbortRetryIgnore);
                    if (answer == DialogResult.Abort)
                    {
                        model.CancelDataPackageDownload(true);
                        HandleRefurbishCompleted(model, new DownloadVariantPackageCompletedEventArgs(null, true));
                        return;
                    }

                    if (answer == DialogResult.Ignore)
                        break;
                }

                // Handles a low battery with the same Abort, Retry and Ignore choices, so Ignore
                // starts refurbishing even with a low battery.
                while (model.IsBatteryLevelEnough() == false)
                {
                    string message = Resources.RefurbishChargeBatteryMessage;
                    string title = Resources.RefurbishChargeBatteryTitle;
                    DialogResult answer = view.ShowUserInteractionDialog(message, title, MessageBoxButtons.AbortRetryIgnore);
                    if (answer == DialogResult.Abort)
                    {
                        model.CancelDataPackageDownload(true);
                        HandleRefurbishCompleted(model, new DownloadVariantPackageCompletedEventArgs(null, true));
                        return;
                    }

                    if (answer == DialogResult.Ignore)
                        break;
                }

                // Report data is filled and the refurbish timer restarted just before the
                // asynchronous run, so RefurbishDuration covers only the run itself.
                model.FillInReportData(reportData);

                refurbishStopwatch.Reset();
                refurbishStopwatch.Start();

                model.RefurbishAsync(null);
            }
            else if (!completedEventRaised) HandleRefurbishCompleted(model, new AsyncCompletedEventArgs(e.Error, dataPackageCanceled, null));
        }

        private void HandleRefurbishProgressChanged(object sender, RefurbishProgressChangedEventArgs e)
        {
            view.SetProgress(e.ProgressPercentage, e.Message);
        }

        private void HandleRefurbishCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // Also reached when the refurbish never started. The stopwatch then stays at zero, so
            // a download failure reports a RefurbishDuration of 0.
            refurbishStopwatch.Stop();

            // Any exception from updating or closing the view is discarded, so the report below is
            // still sent.
            try
            {
                view.RefurbishError = e.Error;
                view.Canceled = e.Cancelled;
                view.Close();
            }
            catch
            {
            }

            if (!e.Cancelled)
            {
                reportData.RefurbishDuration = refurbishStopwatch.ElapsedMilliseconds;
                reportData.Error = e.Error;
                // Uses one identifier for success and another for failure, chosen by whether an
                // error is present.
                reportData.UniqueReportIdentifier = e.Error == null
                    ? 46
                    : 126;
                reportData.UriDescription = e.Error == null ? "Success" : "Failure";
                FiReReport report = ReportFactory.CreateFiReReport(reportData);

                model.SendFiReReportAsync(report);
            }
        }

        private void HandleModelRefurbishActionRequested(object sender, RefurbishActionRequestEventArgs e)
        {
            string message = null, title = null;
            // This default applies only to a request outside the three handled cases, and it
            // leaves message and title null.
            var button = MessageBoxButtons.YesNoCancel;
            switch (e.ActionRequest)
            {
                case RefurbishActionRequest.ModeChange:
                    message = Resources.ModeChangeRequiredDialogMessage;
                    title = Resources.ModeChangeRequiredDialogTitle;
                    button = MessageBoxButtons.OKCancel;
                    break;

                case RefurbishActionRequest.HoldVolumeUp:
                    message = Resources.HoldVolumeUpDialogMessage;
                    title = Resources.HoldVolumeUpDialogTitle;
                    button = MessageBoxButtons.OK;
                    break;

                case RefurbishActionRequest.RemoveMemoryCard:
                    message = Resources.RemoveMemoryCardMessage;
                    title = Resources.RemoveMemoryCardTitle;
                    button = MessageBoxButtons.OKCancel;
                    break;
            }
            
            DialogResult result = view.ShowUserInteractionDialog(message, title, button);

            // Only Cancel stops the action. HoldVolumeUp offers just OK, so it always continues,
            // while ModeChange and RemoveMemoryCard can be declined.
            e.ContinueAction = (result != DialogResult.Cancel);
        }

        private void HandleWarningAvailable(object sender, RefurbishWarningEventArgs e)
        {
            // The answer is not used; the warning is shown and processing continues.
            view.ShowUserInteractionDialog(e.LoggerError.Message, "Warning", MessageBoxButtons.OK);
        }

        #endregion
    }
}
