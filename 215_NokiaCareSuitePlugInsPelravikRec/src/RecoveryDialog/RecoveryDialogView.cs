/*
 * Dialog that shows recovery progress and user prompts for the presenter. The constructor builds
 * the model and presenter before the controls exist, and the form's Load event then hands control
 * to the presenter, which starts recovery on a worker thread. Each method the presenter calls
 * first checks InvokeRequired and re-enters itself through a synchronous Invoke, so worker threads
 * wait for UI work and receive the dialog results.
 */
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Dialogs;
using Nokia.CareSuite.UI.Controls.WarningDialog;
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ProgressBarState = Nokia.CareSuite.UI.Controls.ProgressBarState;
using DataDownloaderStrings = Nokia.CareSuite.PlugIns.PelravikRecovery.Properties.Resources;

namespace Nokia.CareSuite.PlugIns.PelravikRecovery.RecoveryDialog
{
    public partial class RecoveryDialogView : WorkerDialog, IRecoveryDialogView
    {
        /// <summary>
        /// The presenter is created before InitializeComponent, but nothing starts until Load fires
        /// after the controls exist.
        /// </summary>
        public RecoveryDialogView(DataPackageInfo dataPackageInfo, IConnection currentConnection, IDataPackageDownload dataPackageDownload, IPreferences preferences, ISoftwareUpdatePolicy softwareUpdatePolicy)
        {
            var model = new RecoveryDialogModel(dataPackageInfo, currentConnection, dataPackageDownload, preferences, softwareUpdatePolicy);
            Presenter = new RecoveryDialogPresenter(this, model);
            InitializeComponent();

        }

        /// <summary>
        /// Set by the presenter just before closing: null after success, otherwise the failure
        /// exception.
        /// </summary>
        public Exception RecoveryError { get; set; }

        private RecoveryDialogPresenter Presenter { get; set; }

        public DialogResult ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons)
        {
            if (InvokeRequired)
            {
                // Invoke blocks until the UI thread has shown and closed the dialog, so the boxed
                // DialogResult comes back to the worker.
                return (DialogResult)Invoke(new ShowUserInteractionDialogCallback(ShowUserInteractionDialog), message, title, buttons);
            }
            // The warning dialog is modal to this form and is disposed as soon as it returns.
            using (var warningDialog = new WarningDialog(message, title, buttons, Nokia.CareSuite.PlugIns.PelravikRecovery.Properties.Resources.UsbRecovery))
            {
                return warningDialog.ShowDialog(this);
            }
        }

        void IRecoveryDialogView.ShowPiaReadingProductCodeSucceded(string message, Image icon, bool recovery)
        {
            MethodInvoker action = null;

            if (InvokeRequired)
            {
                if (action == null) action = () => ((IRecoveryDialogView)this).ShowPiaReadingProductCodeSucceded(message, icon,  recovery);
                {
                    Invoke(action);
                }
                return;
            }
            // Shows a modal message box with the given icon. No answer is returned to the caller.
            using (var messageDialog = new MessageDialog(message, icon,true))
            {
                messageDialog.ShowDialog(this);
            }
        }

        public DialogResult ShowUserInteractionDialog(string message, Image image, string title, MessageBoxButtons buttons)
        {
            if (InvokeRequired)
            {
                return (DialogResult)Invoke(new ShowUserInteractionImageDialogCallback(ShowUserInteractionDialog), message, image, title, buttons);
            }
            // Works like the text-only prompt, but shows an image alongside the message.
            using (var imageDialog = new ImageDialog(message, image, title, buttons, Nokia.CareSuite.PlugIns.PelravikRecovery.Properties.Resources.UsbRecovery))
            {
                return imageDialog.ShowDialog(this);
            }
        }

        public void SetProgress(int progressPercentage, string message, ProgressType progressType)
        {
            MethodInvoker action = null;
            // Progress can arrive after the form is disposed. The resulting
            // ObjectDisposedException, whether from Invoke or from the control, is ignored.
            try
            {
                if (InvokeRequired)
                {
                    if (action == null) action = () => SetProgress(progressPercentage, message, progressType);
                    {
                        Invoke(action);
                    }
                }
                else
                {
                    // Values outside 0–100 are dropped without touching the bar, its state or its
                    // text, so 150 or -1 changes nothing.
                    if (progressPercentage < 0 || progressPercentage > 100)
                    {
                        return;
                    }
                    plugInStatus.ProgressBar.Value = progressPercentage;

                    // Completed, and every type other than Faulted, draws the bar in its normal
                    // state.
                    switch (progressType)
                    {
                        case ProgressType.Completed:
                            plugInStatus.ProgressBar.ProgressBarState = ProgressBarState.Normal;
                            break;

                        case ProgressType.Faulted:
                            plugInStatus.ProgressBar.ProgressBarState = ProgressBarState.Faulted;
                            break;

                        default:
                            plugInStatus.ProgressBar.ProgressBarState = ProgressBarState.Normal;
                            break;
                    }

                    // A null or empty message keeps the previous text, so percentage-only updates
                    // do not clear it.
                    if (!string.IsNullOrEmpty(message))
                    {
                        plugInStatus.ProgressBar.Text = message;
                    }
                }
            }
            catch (ObjectDisposedException)
            {
            }
        }

        public void CloseUserInteractionDialog()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(CloseUserInteractionDialog));
                return;
            }
            // Runs on the UI thread because closing the form has to happen there.
            CloseWorkerDialog();
        }

        void IRecoveryDialogView.SetCancelButtonEnabled(bool enabled)
        {
            if (InvokeRequired)
            {
                // The cast is needed because an explicit interface member can only be reached
                // through the interface.
                Invoke(new Action<bool>(((IRecoveryDialogView)this).SetCancelButtonEnabled), enabled);
                return;
            }
            cancelButton.Enabled = enabled;
        }

        private void HandleRecoveryDialogViewLoad(object sender, System.EventArgs e)
        {
            Presenter.HandleRecoveryDialogViewLoad();
        }

        private void HandleCancelButtonClick(object sender, System.EventArgs e)
        {
            Presenter.HandleCancelButtonClick();
        }

        /// <summary>
        /// Typed delegates let Invoke pick the right ShowUserInteractionDialog overload and return
        /// its result.
        /// </summary>
        private delegate DialogResult ShowUserInteractionDialogCallback(string message, string title, MessageBoxButtons buttons);
        private delegate DialogResult ShowUserInteractionImageDialogCallback(string message, Image image, string title, MessageBoxButtons buttons);
    }
}
