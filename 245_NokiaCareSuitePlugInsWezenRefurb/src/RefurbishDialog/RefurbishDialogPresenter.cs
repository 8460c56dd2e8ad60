/*
 * Drives the refurbish dialog from download to report. On load it starts the data-package download
 * with cancel disabled. When the download completes, it checks the device connection and the
 * battery through retry prompts and then starts the refurbish. Model events reach the handlers
 * below, which push progress and prompts into the view. Every ending, user cancels included, goes
 * through HandleRefurbishCompleted, which closes the view and, unless the run was cancelled, sends
 * a report. A manual reset event holds download completion while the cancel confirmation is open.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.WezenRefurbish.Properties;
using Nokia.CareSuite.Reporting.FiReReporting;

namespace Nokia.CareSuite.PlugIns.WezenRefurbish.RefurbishDialog
{
    internal sealed class RefurbishDialogPresenter
    {
        /// <summary>
        /// Starts signalled and is reset while the cancel confirmation is open. Download completion
        /// waits on it until the user's answer is stored in refurbishCanceled and
        /// completedEventRaised.
        /// </summary>
        private readonly ManualResetEvent waitForCancelResultResetEvent = new ManualResetEvent(true);
        private readonly Stopwatch downloadStopwatch = new Stopwatch();
        /// <summary>
        /// Runs only from the start of the refurbish until completion; if it never started, it
        /// reports 0 ms.
        /// </summary>
        private readonly Stopwatch refurbishStopwatch = new Stopwatch();
        private readonly IRefurbishDialogView view;
        private readonly IRefurbishDialogModel model;
        /// <summary>
        /// True after the user answered Yes or No to the cancel prompt; it makes a download that
        /// later succeeds count as cancelled.
        /// </summary>
        private bool refurbishCanceled;
        /// <summary>
        /// True after a Yes answer has already closed the dialog, so download completion must not
        /// complete it a second time.
        /// </summary>
        private bool completedEventRaised;
        /// <summary>
        /// Until the download succeeds this is the constructor's instance; on success it is
        /// replaced by a new one that holds the download time.
        /// </summary>
        private ReportData reportData;

        public RefurbishDialogPresenter(IRefurbishDialogView view, IRefurbishDialogModel model)
        {
            this.view = view;
            this.model = model;

            reportData = new ReportData(Resources.Feature_DisplayName);
            
            // Events the model raises before these subscriptions are made are not seen by the
            // presenter.
            this.model.DownloadProgressChanged += HandleDownloadProgressChanged;
            this.model.DownloadDataPackageCompleted += HandleDownloadDataPackageCompleted;
            this.model.RefurbishProgressChanged += HandleRefurbishProgressChanged;
            this.model.RefurbishCompleted += HandleRefurbishCompleted;
            this.model.RefurbishActionRequested += HandleModelRefurbishActionRequested;
            this.model.RefurbishLoggerWarningAvailable += HandleWarningAvailable;
        }
        
        /// <summary>
        /// Called from the form's Load. The download starts with cancel disabled, and the first
        /// download progress event enables it.
        /// </summary>
        public void OnRefurbishDialogLoad()
        {
            downloadStopwatch.Reset();
            downloadStopwatch.Start();

            model.DownloadDataPackageAsync();
            view.SetProgress(0, Resources.Dialog_SetProgress_Verification);
            view.SetCancelButtonEnabled(false);
        }

        /// <summary>
        /// Yes cancels the download and closes the dialog at once as cancelled. No cancels the
        /// download and leaves closing to the download completion event. Cancel dismisses the
        /// prompt and the download goes on.
        /// </summary>
        public void OnCancelButtonClick()
        {
            // Holds HandleDownloadDataPackageCompleted at its wait while the prompt is open, so
            // that handler cannot read the flags before they are set.
            waitForCancelResultResetEvent.Reset();
            DialogResult dialogResult = view.ShowUserInteractionDialog(
                Resources.CancelDownloadConfirmationDialog_Message,
                Resources.CancelDownloadConfirmationDialog_Title,
                MessageBoxButtons.YesNoCancel);
            refurbishCanceled = dialogResult == DialogResult.Yes
                                || dialogResult == DialogResult.No;
            completedEventRaised = dialogResult == DialogResult.Yes;
            // Released before the answer is acted on, so a completion handler blocked meanwhile
            // sees the new flags. After a Yes it skips completing, because completedEventRaised is
            // set.
            waitForCancelResultResetEvent.Set();

            switch (dialogResult)
            {
                case DialogResult.Yes:
                    model.CancelDataPackageDownload(true);
                    HandleRefurbishCompleted(model, new AsyncCompletedEventArgs(null, true, null));
                    break;
                case DialogResult.No:
                    model.CancelDataPackageDownload(false);
                    break;
            }
        }

        /// <summary>
        /// Only the first progress event matters: it shows the verification text, enables cancel
        /// and unsubscribes itself.
        /// </summary>
        private void HandleDownloadProgressChanged(
            object sender, Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs e)
        {
            view.SetProgress(0, Resources.Dialog_SetProgress_Verification);
            view.SetCancelButtonEnabled(true);
            model.DownloadProgressChanged -= HandleDownloadProgressChanged;
        }

        /// <summary>
        /// After a clean success it checks the device and battery with retry prompts and then
        /// starts the refurbish. Otherwise it closes the dialog, unless the Yes cancel path has
        /// already done so.
        /// </summary>
        private void HandleDownloadDataPackageCompleted(
            object sender, DownloadVariantPackageCompletedEventArgs e)
        {
            waitForCancelResultResetEvent.WaitOne();
            // A download that finished without error still counts as cancelled if the user
            // answered Yes or No in the meantime.
            bool canceled = e.Cancelled || refurbishCanceled;
            if (!canceled && e.Error == null)
            {
                downloadStopwatch.Stop();
                view.SetCancelButtonEnabled(false);
                waitForCancelResultResetEvent.WaitOne();
                // The download time goes into a new report record; for example, 8400 ms of elapsed
                // download becomes DownloadDuration 8400.
                reportData = new ReportData(Resources.Feature_DisplayName)
                                 {DownloadDuration = downloadStopwatch.ElapsedMilliseconds};
                
                // Retry asks the model about the connection again. Cancel cancels the download and
                // ends the dialog through HandleRefurbishCompleted without refurbishing.
                while (!model.IsDeviceConnected())
                {
                    DialogResult result = view.ShowUserInteractionDialog(
                        Resources.ConnectionLostWithDeviceMessage, 
                        Resources.Feature_DisplayName,
                        MessageBoxButtons.RetryCancel);
                    if (result == DialogResult.Cancel)
                    {
                        model.CancelDataPackageDownload(true);
                        HandleRefurbishCompleted(
                            model, 
                            new DownloadVariantPackageCompletedEventArgs(
                                null,
                                true));
                        return;
                    }
                }
                // Loops while the battery level cannot be read. Retry reads it again, Ignore moves
                // on, and Abort ends the dialog the same way as Cancel in the connection loop.
                while (!model.IsBatteryLevelEnough().HasValue)
                {
                    DialogResult result = view.ShowUserInteractionDialog(
                        Resources.RefurbishCantReadBatteryMessage,
                        Resources.RefurbishCantReadBatteryTitle,
                        MessageBoxButtons.AbortRetryIgnore);
                    if (result == DialogResult.Abort)
                    {
                        model.CancelDataPackageDownload(true);
                        HandleRefurbishCompleted(
                            model,
                            new DownloadVariantPackageCompletedEventArgs(
                                null,
                                true));
                        return;
                    }
                    if (result == DialogResult.Ignore)
                    {
                        break;
                    }
                }
                // Compares a nullable bool with false, so a level that is still unreadable after
                // Ignore skips this loop. Only a definite low level brings up this prompt, which
                // has the same three choices.
                while (model.IsBatteryLevelEnough() == false)
                {
                    DialogResult result = view.ShowUserInteractionDialog(
                        Resources.RefurbishChargeBatteryMessage,
                        Resources.RefurbishChargeBatteryTitle,
                        MessageBoxButtons.AbortRetryIgnore);
                    if (result == DialogResult.Abort)
                    {
                        model.CancelDataPackageDownload(true);
                        HandleRefurbishCompleted(
                            model,
                            new DownloadVariantPackageCompletedEventArgs(
                                null,
                                true));
                        return;
                    }
                    if (result == DialogResult.Ignore)
                    {
                        break;
                    }
                }
                // The model adds its data to the report before the refurbish stopwatch starts; the
                // RefurbishCompleted event ends the flow later.
                model.FillInReportData(reportData);
                refurbishStopwatch.Reset();
                refurbishStopwatch.Start();
                model.RefurbishAsync(null);
            }
            else if (!completedEventRaised)
            {
                // Reached on a download error or cancel. It passes the error and the cancel flag
                // on, so the view receives them and a failure that was not cancelled is reported.
                HandleRefurbishCompleted(
                    model, new AsyncCompletedEventArgs(e.Error, canceled, null));
            }
        }

        private void HandleRefurbishProgressChanged(object sender, RefurbishProgressChangedEventArgs e)
        {
            view.SetProgress(e.ProgressPercentage, e.Message);
        }

        /// <summary>
        /// The single ending for every path: it throws on null arguments, stops the refurbish
        /// timer, and hands the error and cancel flag to the view before closing it. It reports
        /// only outcomes that were not cancelled. After a download error the report is still the
        /// constructor's instance and the duration is 0.
        /// </summary>
        private void HandleRefurbishCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            refurbishStopwatch.Stop();
            view.RefurbishError = e.Error;
            view.Canceled = e.Cancelled;
            view.Close();
            if (!e.Cancelled)
            {
                reportData.RefurbishDuration = refurbishStopwatch.ElapsedMilliseconds;
                reportData.Error = e.Error;
                // Success gets identifier 46 and the description Success; any error gets 126 and
                // Failure.
                reportData.UniqueReportIdentifier = e.Error == null
                                                        ? 46
                                                        : 126;
                reportData.UriDescription = e.Error == null ? "Success" : "Failure";

                FiReReport report = ReportFactory.CreateFiReReport(reportData);
                model.SendFiReReportAsync(report);
            }
        }

        /// <summary>
        /// Maps the request to a prompt and passes the answer back in e.ContinueAction. Only Cancel
        /// stops the action, so HoldVolumeUp, which offers only OK, always continues. Any other
        /// request shows null texts with Yes, No and Cancel.
        /// </summary>
        private void HandleModelRefurbishActionRequested(object sender, RefurbishActionRequestEventArgs e)
        {
            string message = null;
            string title = null;
            MessageBoxButtons buttons = MessageBoxButtons.YesNoCancel;
            switch (e.ActionRequest)
            {
                case RefurbishActionRequest.ModeChange:
                    message = Resources.ModeChangeRequiredDialogMessage;
                    title = Resources.ModeChangeRequiredDialogTitle;
                    buttons = MessageBoxButtons.OKCancel;
                    break;
                case RefurbishActionRequest.HoldVolumeUp:
                    message = Resources.HoldVolumeUpDialogMessage;
                    title = Resources.HoldVolumeUpDialogTitle;
                    buttons = MessageBoxButtons.OK;
                    break;
            }
            var result = view.ShowUserInteractionDialog(message, title, buttons);
            e.ContinueAction = result != DialogResult.Cancel;
        }

        /// <summary>
        /// Shows the logger error's message in a prompt with only OK; the answer is not used.
        /// </summary>
        private void HandleWarningAvailable(object sender, RefurbishWarningEventArgs e)
        {
            view.ShowUserInteractionDialog(e.LoggerError.Message, "Warning", MessageBoxButtons.OK);
        }

    }
}
