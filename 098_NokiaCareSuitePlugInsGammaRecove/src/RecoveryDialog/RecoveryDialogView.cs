using System;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.FormHost;
using Nokia.CareSuite.PlugIns.GammaRecovery.Properties;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Dialogs;
using Nokia.CareSuite.UI.Controls.WarningDialog;

namespace Nokia.CareSuite.PlugIns.GammaRecovery.RecoveryDialog
{
    /// <summary>
    /// This class represents the recovery dialog view.
    /// </summary>    
    public partial class RecoveryDialogView : WorkerDialog, IRecoveryDialogView
    {
        private readonly IFormHost formHost;        

        /// <summary>
        /// Initializes a new instance of the <see cref="RecoveryDialogView"/> class.
        /// </summary> 
        /// <param name="dataPackageInfo">The data package info.</param>
        /// <param name="dataPackageDownload">The data package download ref.</param>
        /// <param name="preferences">The preferences.</param>
        /// <param name="formHost">The form host.</param>
        /// <param name="gammaFlashingPolicy">The Gamma Flashing Policy</param>
        public RecoveryDialogView(DataPackageInfo dataPackageInfo, IDataPackageDownload dataPackageDownload, IPreferences preferences, IFormHost formHost, GammaFlashingPolicy gammaFlashingPolicy)
        {
            // The model and presenter are created before InitializeComponent; the presenter hooks
            // model events at once, while recovery starts only from the Load handler.
            var model = new RecoveryDialogModel(dataPackageInfo, dataPackageDownload, preferences, gammaFlashingPolicy);
            Presenter = new RecoveryDialogPresenter(this, model);
            this.formHost = formHost;
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets any errors due to a recovery failure.
        /// </summary>
        public Exception RecoveryError { get; set; }

        /// <summary>
        /// Gets or sets the presenter.
        /// </summary>
        private RecoveryDialogPresenter Presenter { get; set; }

        #region Implement IRecoveryDialogView

        /// <summary>
        /// Displays the user interaction dialog.
        /// </summary>
        /// <param name="message">The message to show to the user.</param>
        /// <param name="title">The dialog 'title/caption.</param>
        /// <param name="buttons">The buttons to show on the messagebox dialog.</param>
        /// <returns>Returns the user's selection.</returns>
        public DialogResult ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons)
        {
            if (InvokeRequired)
            {
                // Calls from the recovery thread are marshalled with a blocking Invoke, so the
                // worker waits for the user's answer and gets the real DialogResult back.
                return (DialogResult)Invoke(new ShowUserInteractionDialogCallback(ShowUserInteractionDialog), new object[] { message, title, buttons });
            }

            // The warning dialog is disposed as soon as it closes; only its result leaves this
            // method.
            using (var warning = new WarningDialog(message, title, buttons))
            {
                return formHost.ShowDialog(warning);
            }
        }

        /// <summary>
        /// Displays the user interaction dialog.
        /// </summary>
        /// <param name="message">The message to show to the user.</param>
        /// <param name="image">The image to show in the dialog.</param>
        /// <param name="title">The dialog 'title/caption.</param>
        /// <param name="buttons">The buttons to show on the messagebox dialog.</param>
        /// <returns>Returns the user's selection.</returns>
        public DialogResult ShowUserInteractionDialog(string message, Image image, string title, MessageBoxButtons buttons)
        {
            if (InvokeRequired)
            {
                return (DialogResult)Invoke(new ShowUserInteractionImageDialogCallback(ShowUserInteractionDialog), new object[] { message, image, title, buttons });
            }

            // Shows the same prompt with a picture, using the UsbRecovery resource as the dialog's
            // extra image.
            using (var imageDialog = new ImageDialog(message, image, title, buttons, Resources.UsbRecovery))
            {
                return formHost.ShowDialog(imageDialog);
            }
        }

        /// <summary>
        /// Set the progress bar
        /// </summary>
        /// <param name="progressPercentage">Progress percentage value.</param>
        /// <param name="message">Message string.</param>
        /// <param name="progressType">Type of the progress bar.</param>
        public void SetProgress(int progressPercentage, string message, ProgressType progressType)
        {
            if (InvokeRequired)
            {
                // Invoke blocks the caller until the UI thread has applied the update, so progress
                // events are shown in order.
                MethodInvoker action = () => SetProgress(progressPercentage, message, progressType);
                Invoke(action);

                return;
            }

            // Values outside 0 to 100 are dropped without touching the bar; for example -1 or 150
            // leave the previous value, state and text unchanged.
            if (progressPercentage < 0 || progressPercentage > 100)
            {
                return;
            }

            plugInStatus.ProgressBar.Value = progressPercentage;

            // Any progress type other than Completed or Faulted shows as normal.
            switch (progressType)
            {
                case ProgressType.Completed:
                    plugInStatus.ProgressBar.ProgressBarState = ProgressBarState.Completed;
                    break;

                case ProgressType.Faulted:
                    plugInStatus.ProgressBar.ProgressBarState = ProgressBarState.Faulted;
                    break;

                default:
                    plugInStatus.ProgressBar.ProgressBarState = ProgressBarState.Normal;
                    break;
            }

            // A null or empty message keeps the text already shown, so percentage-only updates do
            // not blank the label.
            if (!string.IsNullOrEmpty(message))
            {
                plugInStatus.ProgressBar.Text = message;
            }
        }

        /// <summary>
        /// Closes the User Interaction Dialog.
        /// </summary>
        public void CloseUserInteractionDialog()
        {
            // Completion arrives on the recovery thread, so closing is marshalled to the UI
            // thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(CloseUserInteractionDialog));
                return;
            }

            CloseWorkerDialog();
        }

        /// <summary>
        /// Set the cancel button enabled state.
        /// </summary>
        /// <param name="enabled">True to enable/false to disable</param>
        void IRecoveryDialogView.SetCancelButtonEnabled(bool enabled)
        {
            if (InvokeRequired)
            {
                // Explicit interface member, so the delegate is built through a cast to the
                // interface.
                Invoke(new Action<bool>(((IRecoveryDialogView)this).SetCancelButtonEnabled), new object[] { enabled });
                return;
            }

            this.cancelButton.Enabled = enabled;
        }

        #endregion Implement IRecoveryDialogView

        #region RecoveryDialogView Event Handlers

        private void HandleRecoveryDialogViewLoad(object sender, System.EventArgs e)
        {
            Presenter.HandleRecoveryDialogViewLoad();
        }

        private void HandleCancelButtonClick(object sender, System.EventArgs e)
        {
            Presenter.HandleCancelButtonClick();
        }

        #endregion RecoveryDialogView Event Handlers

        #region Delegate Types

        /// <summary>
        /// Delegates matching the two dialog overloads, needed to pick the right overload when
        /// marshalling with Invoke.
        /// </summary>
        private delegate DialogResult ShowUserInteractionDialogCallback(string message, string title, MessageBoxButtons buttons);

        private delegate DialogResult ShowUserInteractionImageDialogCallback(string message, Image image, string title, MessageBoxButtons buttons);

        #endregion Delegate Types
    }
}
