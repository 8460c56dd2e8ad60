namespace Nokia.CareSuite.PlugIns.DeltaRecovery.RecoveryDialog
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.PlugIns.DataPackageDownload;
    using Nokia.CareSuite.PlugIns.DeltaRecovery.Properties;
    using Nokia.CareSuite.PlugIns.FormHost;
    using Nokia.CareSuite.Preferences;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.CareSuite.UI.Controls.Dialogs;
    using Nokia.CareSuite.UI.Controls.WarningDialog;

    /// <summary>
    /// Represents Recovery dialog.
    /// </summary>
    public partial class RecoveryDialogView : WorkerDialog, IRecoveryDialogView
    {
        private readonly IFormHost formHost;

        /// <summary>Initializes a new instance of the <see cref="RecoveryDialogView"/> class.</summary>
        /// <param name="dataPackageInfo">The data package information.</param>
        /// <param name="dataPackageDownload">The data package download.</param>
        /// <param name="preferences">The preferences.</param>
        /// <param name="formHost">The form host.</param>
        public RecoveryDialogView(
            DataPackageInfo dataPackageInfo,
            IDataPackageDownload dataPackageDownload,
            IPreferences preferences,
            IFormHost formHost)
        {
            // The view builds its own model and presenter; the presenter subscribes to the model's
            // events at once, before the controls exist.
            var model = new RecoveryDialogModel(dataPackageInfo, dataPackageDownload, preferences);
            this.Presenter = new RecoveryDialogPresenter(this, model);
            this.formHost = formHost;
            // Load is wired here, so recovery starts only after InitializeComponent and the form's
            // first load.
            this.InitializeComponent();
        }

        private delegate DialogResult ShowUserInteractionDialogCallback(string message, string title, MessageBoxButtons buttons);

        private delegate DialogResult ShowUserInteractionImageDialogCallback(string message, Image image, string title, MessageBoxButtons buttons);

        /// <summary>
        /// Gets or sets the recovery error, so that some other plug-in can work diferently.
        /// For example, HRM could ingnore this error since the data backup is successfully, however the HRM can get backup data successfully.
        /// </summary>
        public Exception RecoveryError { get; set; }

        private RecoveryDialogPresenter Presenter { get; set; }

        /// <summary>
        /// Shows the user interaction dialog.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="title">The title.</param>
        /// <param name="buttons">The message box buttons.</param>
        /// <returns>The <see cref="DialogResult"/>.</returns>
        public DialogResult ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons)
        {
            // Called from the worker thread; Invoke blocks that thread until the modal dialog on
            // the UI thread returns its result.
            if (this.InvokeRequired)
            {
                // The cast picks the three-argument overload, since the method group is
                // overloaded.
                return (DialogResult)this.Invoke(
                    (ShowUserInteractionDialogCallback)this.ShowUserInteractionDialog,
                    new object[] { message, title, buttons });
            }

            // The dialog is disposed once it closes; only the result is passed back.
            using (var warningDialog = new WarningDialog(message, title, buttons))
            {
                return formHost.ShowDialog(warningDialog);
            }
        }

        /// <summary>
        /// Shows the user interaction image dialog.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="image">The image.</param>
        /// <param name="title">The title.</param>
        /// <param name="buttons">The message box buttons.</param>
        /// <returns>The <see cref="DialogResult"/>.</returns>
        public DialogResult ShowUserInteractionDialog(string message, Image image, string title, MessageBoxButtons buttons)
        {
            if (this.InvokeRequired)
            {
                // The cast picks the image overload for the UI-thread call.
                return (DialogResult)this.Invoke(
                    (ShowUserInteractionImageDialogCallback)this.ShowUserInteractionDialog,
                    new object[] { message, image, title, buttons });
            }

            // The image is passed in by the caller and is not disposed here; only the dialog is.
            using (var imageDialog = new ImageDialog(message, image, title, buttons, Resources.UsbRecovery))
            {
                return formHost.ShowDialog(imageDialog);
            }
        }

        /// <summary>
        /// Sets the progress.
        /// </summary>
        /// <param name="progressPercentage">The progress percentage.</param>
        /// <param name="message">The message.</param>
        /// <param name="progressType">The progress type.</param>
        public void SetProgress(int progressPercentage, string message, ProgressType progressType)
        {
            // A fresh local on every call, so the null check below always creates the delegate;
            // the closure carries the arguments onto the UI thread.
            MethodInvoker setProgressInUiThread = null;

            if (this.InvokeRequired)
            {
                if (setProgressInUiThread == null) setProgressInUiThread = delegate { SetProgress(progressPercentage, message, progressType); };
                this.Invoke(setProgressInUiThread);
                return;
            }

            // Values outside 0 to 100 are dropped entirely, so neither the state nor the text
            // change for that report; this also stays within the range a progress bar accepts.
            if (progressPercentage < 0 || progressPercentage > 100)
            {
                return;
            }

            plugInStatus.ProgressBar.Value = progressPercentage;
            switch (progressType)
            {
                case ProgressType.Completed:
                    plugInStatus.ProgressBar.ProgressBarState = UI.Controls.ProgressBarState.Completed;
                    break;

                case ProgressType.Faulted:
                    plugInStatus.ProgressBar.ProgressBarState = UI.Controls.ProgressBarState.Faulted;
                    break;

                // Any progress type other than Completed or Faulted resets the bar to its normal
                // look.
                default:
                    plugInStatus.ProgressBar.ProgressBarState = UI.Controls.ProgressBarState.Normal;
                    break;
            }

            // A null or empty message keeps the previous text, so updates that carry only a
            // percentage do not blank the label.
            if (!string.IsNullOrEmpty(message))
            {
                plugInStatus.ProgressBar.Text = message;
            }
        }

        /// <summary>
        /// Closes user interaction dialog.
        /// </summary>
        public void CloseUserInteractionDialog()
        {
            // Completion arrives on the worker thread; closing must happen on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)this.CloseUserInteractionDialog);
                return;
            }

            this.CloseWorkerDialog();
        }

        /// <summary>
        /// Sets the state of the cancel button.
        /// </summary>
        /// <param name="enabled">if set to <c>true</c> [enabled].</param>
        void IRecoveryDialogView.SetCancelButtonEnabled(bool enabled)
        {
            if (this.InvokeRequired)
            {
                // Implemented explicitly, so the delegate is taken through the interface cast.
                this.Invoke((Action<bool>)((IRecoveryDialogView)this).SetCancelButtonEnabled, new object[] { enabled });
                return;
            }

            this.cancelButton.Enabled = enabled;
        }

        /// <summary>
        /// Handles event load of recovery dialog's view.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void HandleRecoveryDialogViewLoad(object sender, EventArgs e)
        {
            this.Presenter.HandleRecoveryDialogViewLoad();
        }

        /// <summary>
        /// Handles click event of cancel button.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void HandleCancelButtonClick(object sender, EventArgs e)
        {
            this.Presenter.HandleCancelButtonClick();
        }

        /// <summary>Releases unmanaged and - optionally - managed resources.</summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
