namespace Nokia.CareSuite.PlugIns.DeltaRefurbish.RefurbishDialog
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Threading;
    using System.Windows.Forms;

    using Nokia.CareSuite.PlugIns.DataPackageDownload;
    using Nokia.CareSuite.Reporting.FiReReporting;

    using Properties;

    /// <summary>
    /// Mediates between the refurbish dialog view and its model; model events may arrive off the UI
    /// thread, so every view call goes through members that marshal themselves.
    /// </summary>
    internal sealed class RefurbishDialogPresenter
    {
        private readonly IRefurbishDialogView view;

        private readonly IRefurbishDialogModel model;

        /// <summary>
        /// Starts signalled so the download-completed handler never blocks unless a cancel question
        /// is open.
        /// </summary>
        private readonly ManualResetEvent waitForCancelResultResetEvent = new ManualResetEvent(true);

        private readonly Stopwatch downloadStopwatch = new Stopwatch();

        private readonly Stopwatch refurbishStopwatch = new Stopwatch();

        /// <summary>
        /// True once the user answered Yes or No to the cancel question; a download completing
        /// afterwards is then treated as canceled.
        /// </summary>
        private bool refurbishCanceled;

        /// <summary>
        /// Set when the cancel path has already called HandleRefurbishCompleted, so the
        /// download-completed handler does not complete a second time.
        /// </summary>
        private bool completedEventRaised;

        /// <summary>
        /// Replaced with a fresh instance after a successful download, so only the download
        /// duration measured there is carried into the report.
        /// </summary>
        private ReportData reportData;

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="RefurbishDialogPresenter"/> class.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="model">The model.</param>
        public RefurbishDialogPresenter(IRefurbishDialogView view, IRefurbishDialogModel model)
        {
            this.view = view;
            this.model = model;

            this.reportData = new ReportData(Resources.Feature_DisplayName);

            // Handlers are attached for the lifetime of the presenter; only the download progress
            // handler detaches itself.
            this.model.RefurbishProgressChanged += this.HandleRefurbishProgressChanged;
            this.model.DownloadDataPackageCompleted += this.HandleDownloadDataPackageCompleted;
            this.model.DownloadProgressChanged += this.HandleDownloadProgressChanged;
            this.model.RefurbishCompleted += this.HandleRefurbishCompleted;
            this.model.RefurbishActionRequested += this.HandleModelRefurbishActionRequested;
            this.model.RefurbishLoggerWarningAvailable += this.HandleWarningAvailable;
        }
        #endregion Constructors

        #region Public Functions
        /// <summary>
        /// Called when the refurbish dialog is loaded.
        /// </summary>
        public void OnRefurbishDialogLoad()
        {
            // Reset before Start so a reload of the dialog measures only the new download.
            this.downloadStopwatch.Reset();
            this.downloadStopwatch.Start();

            // begin download the data package
            this.model.DownloadDataPackageAsync();

            this.view.SetProgress(0, Resources.Dialog_SetProgress_Waiting);
            this.view.SetCancelButtonEnabled(true);
        }

        /// <summary>
        /// Called when the cancel button is clicked.
        /// </summary>
        public void OnCancelButtonClick()
        {
            // Blocks the download-completed handler on another thread until the user answers, so
            // it cannot start refurbishing or build report data mid-question.
            this.waitForCancelResultResetEvent.Reset(); // waiting for the result from the question asked 

            // Warning confirmation dialog for sure
            string messageText = Resources.CancelDownloadConfirmationDialog_Message;
            string title = Resources.CancelDownloadConfirmationDialog_Title;

            var result = this.view.ShowUserInteractionDialog(
                messageText, title, MessageBoxButtons.YesNoCancel);

            // Yes and No both count as canceled; Cancel closes the question and leaves the process
            // running.
            this.refurbishCanceled = (result == DialogResult.Yes || result == DialogResult.No);
            this.completedEventRaised = result == DialogResult.Yes;
            // Released before acting on the answer so a waiting download handler resumes with the
            // flags already set.
            this.waitForCancelResultResetEvent.Set();
            switch (result)
            {
                case DialogResult.Yes:
                    {
                        // cancel the data package download 
                        this.model.CancelDataPackageDownload(true);
                        // Completes immediately as canceled, which closes the view and sends no
                        // report.
                        this.HandleRefurbishCompleted(this.model, new AsyncCompletedEventArgs(null, true, null));
                        break;
                    }

                // Only the download is canceled here; completion is left to the download-completed
                // handler, which sees refurbishCanceled and completes as canceled.
                case DialogResult.No:
                    {
                        // cancel the data package download 
                        this.model.CancelDataPackageDownload(false);
                        break;
                    }
            }
        }
        #endregion Public Functions

        #region Private Functions
        /// <summary>
        /// Handles the DownloadProgressChanged event of the model control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs"/> instance containing the event data.</param>
        private void HandleDownloadProgressChanged(object sender, Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs e)
        {
            // Detaches on the first progress event, so the button is re-enabled once per download
            // rather than on every update.
            this.model.DownloadProgressChanged -= this.HandleDownloadProgressChanged;
            this.view.SetCancelButtonEnabled(true);
        }

        /// <summary>
        /// Handles the DownloadDataPackageCompleted event of the model control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Nokia.CareSuite.PlugIns.DataPackageDownload.DownloadVariantPackageCompletedEventArgs"/> instance containing the event data.</param>
        private void HandleDownloadDataPackageCompleted(object sender, DownloadVariantPackageCompletedEventArgs e)
        {
            // Waits for an open cancel question so the user's answer is known before it is read.
            this.waitForCancelResultResetEvent.WaitOne();

            // A user cancel counts even when the download itself finished without error.
            bool canceled = e.Cancelled || this.refurbishCanceled;
            // Cancel is disabled from here on; the remaining steps can only be stopped through the
            // dialogs below.
            this.view.SetProgress(99, Resources.Dialog_SetProgress_Verification);
            this.view.SetCancelButtonEnabled(false);

            if (!canceled && e.Error == null)
            {
                this.downloadStopwatch.Stop();

                // if the user cancels, the report data could still report a successful refurbish, so wait until the user's cancel choice is known
                this.waitForCancelResultResetEvent.WaitOne();
                this.reportData = new ReportData(Resources.Feature_DisplayName)
                                  {
                                      DownloadDuration = this.downloadStopwatch.ElapsedMilliseconds
                                  };  
                
                // Repeats until the device answers or the user cancels; Retry simply checks again.
                while (!this.model.IsDeviceConnected())
                {
                    var result = this.view.ShowUserInteractionDialog(
                        Resources.ConnectionLostWithDeviceMessage, Resources.Feature_DisplayName, MessageBoxButtons.RetryCancel);

                    if (result == DialogResult.Cancel)
                    {
                        this.model.CancelDataPackageDownload(true);
                        // Completes as canceled, so no report is sent.
                        this.HandleRefurbishCompleted(this.model, new DownloadVariantPackageCompletedEventArgs(null, true));
                        return;
                    }
                } // while 

                // A null result means the battery level could not be read; Ignore leaves this loop
                // and goes on to the level check.
                while (!this.model.IsBatteryLevelEnough().HasValue)
                {
                    var result = this.view.ShowUserInteractionDialog(
                        Resources.RefurbishCantReadBatteryMessage,
                        Resources.RefurbishCantReadBatteryTitle,
                        MessageBoxButtons.AbortRetryIgnore);

                    if (result == DialogResult.Abort)
                    {
                        this.model.CancelDataPackageDownload(true);
                        this.HandleRefurbishCompleted(this.model, new DownloadVariantPackageCompletedEventArgs(null, true));
                        return;
                    }
                    else if (result == DialogResult.Ignore)
                    {
                        break;
                    }
                }  // while

                // Compared with false so that an unreadable level (null), accepted through Ignore
                // above, skips this loop instead of prompting to charge.
                while (this.model.IsBatteryLevelEnough() == false)
                {
                    var result = this.view.ShowUserInteractionDialog(
                        Resources.RefurbishChargeBatteryMessage, Resources.RefurbishChargeBatteryTitle, MessageBoxButtons.AbortRetryIgnore);

                    if (result == DialogResult.Abort)
                    {
                        this.model.CancelDataPackageDownload(true);
                        this.HandleRefurbishCompleted(this.model, new DownloadVariantPackageCompletedEventArgs(null, true));
                        return;
                    }
                    else if (result == DialogResult.Ignore)
                    {
                        break;
                    }
                } // while

                // Report fields from the model are filled in before the refurbish timer starts so
                // the timer covers only the refurbish run.
                this.model.FillInReportData(this.reportData);
                this.refurbishStopwatch.Reset();
                this.refurbishStopwatch.Start();

                // begin the refurbish process
                this.model.RefurbishAsync(null);
            }
            else
            {
                // There has been an error or the process was canceled, complete the refurbish process.
                if (!this.completedEventRaised)
                {
                    this.HandleRefurbishCompleted(
                        this.model, new AsyncCompletedEventArgs(e.Error, canceled, null));
                }
            }
        }

        /// <summary>
        /// Event handler handles the progress report events from the model.
        /// </summary>
        /// <param name="sender">Event data sender</param>
        /// <param name="e">Event data</param>
        private void HandleRefurbishProgressChanged(object sender, RefurbishProgressChangedEventArgs e)
        {
            this.view.SetProgress(e.ProgressPercentage, e.Message);
        }

        /// <summary>
        /// Event handler handles the refurbish completed events from the model.
        /// </summary>
        /// <param name="sender">Event data sender</param>
        /// <param name="e">Event data</param>
        private void HandleRefurbishCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Raised by the model as well as called directly, so the argument is checked either
            // way.
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            
            this.refurbishStopwatch.Stop();
            // Exceptions from closing the view are swallowed so the report below is still sent.
            try
            {
                this.view.RefurbishError = e.Error;
                this.view.Canceled = e.Cancelled;
                this.view.Close();
            }
            catch
            {
            }
            
            // Canceled runs send no report; errors and successes both do.
            if (!e.Cancelled)
            {
                this.reportData.RefurbishDuration = this.refurbishStopwatch.ElapsedMilliseconds;
                this.reportData.Error = e.Error;
                // 46 marks success and 126 failure in the report.
                this.reportData.UniqueReportIdentifier = e.Error == null ? 46 : 126;
                this.reportData.UriDescription = e.Error == null ? "Success" : "Failure";

                var report = ReportFactory.CreateFiReReport(this.reportData);
                this.model.SendFiReReportAsync(report);
            }
        }

        /// <summary>
        /// Event handler handles the RefurbishActionConfirmationEventHandler events from the model.
        /// </summary>
        /// <param name="sender">Event data sender</param>
        /// <param name="e">Event data</param>
        private void HandleModelRefurbishActionRequested(object sender, RefurbishActionRequestEventArgs e)
        {
            // Starts as OK so request kinds without a case let the action continue.
            var result = DialogResult.OK;
            switch (e.ActionRequest)
            {
                case RefurbishActionRequest.ReconnectTheDevice:
                {
                    result = this.view.ShowUserInteractionDialog(
                        Resources.ReconnectTheDeviceMessage, Resources.Feature_DisplayName, MessageBoxButtons.RetryCancel);
                    break;
                }
            }

            // Only Cancel stops the action; Retry or any other result continues.
            e.ContinueAction = result != DialogResult.Cancel;
        }

        /// <summary>
        /// Shows a logger warning as an OK-only dialog; the title is not localized.
        /// </summary>
        private void HandleWarningAvailable(object sender, RefurbishWarningEventArgs e)
        {
            this.view.ShowUserInteractionDialog(e.LoggerError.Message, "Warning", MessageBoxButtons.OK);
        }
        #endregion Private Functions
    } // RefurbishDialogPresenter
} // Nokia.CareSuite.PlugIns.DeltaRefurbish.RefurbishDialog
