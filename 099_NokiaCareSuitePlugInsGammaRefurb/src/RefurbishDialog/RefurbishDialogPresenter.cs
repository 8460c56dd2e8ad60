namespace Nokia.CareSuite.PlugIns.GammaRefurbish.RefurbishDialog
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Threading;
    using System.Windows.Forms;
    using Nokia.CareSuite.PlugIns.DataPackageDownload;
    using Nokia.CareSuite.PlugIns.GammaRefurbish.Properties;

    /// <summary>
    /// Mediates between the refurbish dialog view and its model: the data package is downloaded,
    /// the phone's connection and battery reading are checked with the user, then the phone is flashed and
    /// the outcome reported (after the refurbish dialogs of the other families). Model events may
    /// arrive off the UI thread; the view marshals its calls.
    /// </summary>
    internal sealed class RefurbishDialogPresenter
    {
        private readonly IRefurbishDialogView view;
        private readonly IRefurbishDialogModel model;

        /// <summary>
        /// Starts signalled, so the download-completed handler waits only while a cancel question
        /// is open.
        /// </summary>
        private readonly ManualResetEvent waitForCancelResultResetEvent = new ManualResetEvent(true);
        private readonly Stopwatch downloadStopwatch = new Stopwatch();
        private readonly Stopwatch refurbishStopwatch = new Stopwatch();
        private bool refurbishCanceled;
        private bool completedEventRaised;
        private ReportData reportData;

        public RefurbishDialogPresenter(IRefurbishDialogView view, IRefurbishDialogModel model)
        {
            this.view = view;
            this.model = model;
            this.reportData = new ReportData(Resources.Feature_DisplayName);
            this.model.RefurbishProgressChanged += this.HandleRefurbishProgressChanged;
            this.model.DownloadDataPackageCompleted += this.HandleDownloadDataPackageCompleted;
            this.model.DownloadProgressChanged += this.HandleDownloadProgressChanged;
            this.model.RefurbishCompleted += this.HandleRefurbishCompleted;
            this.model.RefurbishActionRequested += this.HandleModelRefurbishActionRequested;
            this.model.RefurbishLoggerWarningAvailable += this.HandleWarningAvailable;
        }

        /// <summary>
        /// Starts the download of the data package when the dialog is loaded.
        /// </summary>
        public void OnRefurbishDialogLoad()
        {
            this.downloadStopwatch.Reset();
            this.downloadStopwatch.Start();
            this.model.DownloadDataPackageAsync();
            this.view.SetProgress(0, Resources.Dialog_SetProgress_Waiting);
            this.view.SetCancelButtonEnabled(true);
        }

        /// <summary>
        /// Asks whether to stop: Yes stops at once and lets the download go on, No stops the
        /// download too (its completion ends the dialog), Cancel goes on.
        /// </summary>
        public void OnCancelButtonClick()
        {
            this.waitForCancelResultResetEvent.Reset();
            var result = this.view.ShowUserInteractionDialog(
                Resources.CancelDownloadConfirmationDialog_Message, Resources.CancelDownloadConfirmationDialog_Title, MessageBoxButtons.YesNoCancel);
            this.refurbishCanceled = result == DialogResult.Yes || result == DialogResult.No;
            this.completedEventRaised = result == DialogResult.Yes;
            this.waitForCancelResultResetEvent.Set();
            if (result == DialogResult.Yes)
            {
                this.model.CancelDataPackageDownload(true);
                this.HandleRefurbishCompleted(this.model, new AsyncCompletedEventArgs(null, true, null));
            }
            else if (result == DialogResult.No)
            {
                this.model.CancelDataPackageDownload(false);
            }
        }

        private void HandleDownloadProgressChanged(object sender, Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs e)
        {
            this.model.DownloadProgressChanged -= this.HandleDownloadProgressChanged;
            this.view.SetCancelButtonEnabled(true);
        }

        /// <summary>
        /// After the download: the phone must still be connected and its battery level readable (the
        /// user may retry, abort or, for the battery, go on), then the refurbish starts.
        /// </summary>
        private void HandleDownloadDataPackageCompleted(object sender, DownloadVariantPackageCompletedEventArgs e)
        {
            this.waitForCancelResultResetEvent.WaitOne();
            bool canceled = e.Cancelled || this.refurbishCanceled;
            this.view.SetProgress(99, Resources.Dialog_SetProgress_Verification);
            this.view.SetCancelButtonEnabled(false);
            if (canceled || e.Error != null)
            {
                if (!this.completedEventRaised)
                {
                    this.HandleRefurbishCompleted(this.model, new AsyncCompletedEventArgs(e.Error, canceled, null));
                }

                return;
            }

            this.downloadStopwatch.Stop();
            this.waitForCancelResultResetEvent.WaitOne();
            this.reportData = new ReportData(Resources.Feature_DisplayName) { DownloadDuration = this.downloadStopwatch.ElapsedMilliseconds };
            while (!this.model.IsDeviceConnected())
            {
                if (this.view.ShowUserInteractionDialog(Resources.ConnectionLostWithDeviceMessage, Resources.Feature_DisplayName, MessageBoxButtons.RetryCancel) == DialogResult.Cancel)
                {
                    this.HandleRefurbishCompleted(this.model, new AsyncCompletedEventArgs(null, true, null));
                    return;
                }
            }

            // An unreadable battery level (null) is asked about until it can be read, or the user
            // aborts or goes on without it.
            while (!this.model.IsBatteryLevelEnough().HasValue)
            {
                var result = this.view.ShowUserInteractionDialog(Resources.RefurbishCantReadBatteryMessage, Resources.RefurbishCantReadBatteryTitle, MessageBoxButtons.AbortRetryIgnore);
                if (result == DialogResult.Abort)
                {
                    this.HandleRefurbishCompleted(this.model, new AsyncCompletedEventArgs(null, true, null));
                    return;
                }

                if (result == DialogResult.Ignore)
                {
                    break;
                }
            }

            this.model.FillInReportData(this.reportData);
            this.refurbishStopwatch.Reset();
            this.refurbishStopwatch.Start();
            this.model.RefurbishAsync(null);
        }

        private void HandleRefurbishProgressChanged(object sender, RefurbishProgressChangedEventArgs e)
        {
            this.view.SetProgress(e.ProgressPercentage, e.Message);
        }

        /// <summary>
        /// Closes the dialog with the outcome; a refurbish that ran (or failed) is reported to the
        /// firmware repository (46 on success, 126 on failure), a canceled one is not.
        /// </summary>
        private void HandleRefurbishCompleted(object sender, AsyncCompletedEventArgs e)
        {
            this.refurbishStopwatch.Stop();
            try
            {
                this.view.RefurbishError = e.Error;
                this.view.Canceled = e.Cancelled;
                this.view.Close();
            }
            catch (ObjectDisposedException)
            {
            }

            if (!e.Cancelled)
            {
                this.reportData.RefurbishDuration = this.refurbishStopwatch.ElapsedMilliseconds;
                this.reportData.Error = e.Error;
                this.reportData.UniqueReportIdentifier = e.Error == null ? 46 : 126;
                this.reportData.UriDescription = e.Error == null ? "Success" : "Failure";
                this.model.SendFiReReportAsync(this.reportData.CreateFiReReport());
            }
        }

        private void HandleModelRefurbishActionRequested(object sender, RefurbishActionRequestEventArgs e)
        {
            var result = DialogResult.OK;
            if (e.ActionRequest == RefurbishActionRequest.WrongHardwareWarning)
            {
                result = this.view.ShowUserInteractionDialog(Resources.UnableToCheckHwIdMessage, Resources.Feature_DisplayName, MessageBoxButtons.OKCancel);
            }

            e.ContinueAction = result != DialogResult.Cancel;
        }

        private void HandleWarningAvailable(object sender, RefurbishWarningEventArgs e)
        {
            this.view.ShowUserInteractionDialog(e.LoggerError.Message, Resources.Feature_DisplayName, MessageBoxButtons.OK);
        }
    }
}
