/*
 * Windows Forms dialog that builds its own RecoveryDialogModel and presenter from its five inputs
 * and implements IRecoveryDialogView. The presenter calls it from worker threads. Each interface
 * method except the RecoveryError property checks InvokeRequired and re-runs itself on the UI
 * thread through Invoke, which blocks the caller until the UI thread finishes. The Load and Cancel
 * click handlers pass straight through to the presenter.
 */
using System;
using System.Windows.Forms;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.PapiRecovery.Properties;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Dialogs;
using Nokia.CareSuite.UI.Controls.WarningDialog;
using Nokia.ProductApi.Product;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.Preferences;

namespace Nokia.CareSuite.PlugIns.PapiRecovery.RecoveryDialog
{
    public partial class RecoveryDialogView : WorkerDialog, IRecoveryDialogView
    {
        public RecoveryDialogView(
            DataPackageInfo dataPackageInfo,
            IProduct product,
            IConnection currentConnection,
            IDataPackageDownload dataPackageDownload,
            IPreferences preferences)
        {
            var model = new RecoveryDialogModel(dataPackageInfo, product, currentConnection, dataPackageDownload, preferences);
            // The presenter is created before InitializeComponent wires the Load and Click
            // handlers, so Presenter is set before either can run.
            Presenter = new RecoveryDialogPresenter(this, model);

            InitializeComponent();
        }

        /// <summary>
        /// A typed delegate lets Invoke hand the DialogResult back to the worker thread.
        /// </summary>
        private delegate DialogResult ShowUserInteractionDialogCallback(string message, string title, MessageBoxButtons buttons);

        public Exception RecoveryError { get; set; }

        private RecoveryDialogPresenter Presenter { get; set; }

        public DialogResult ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons)
        {
            if (InvokeRequired)
            {
                // Invoke returns an object, hence the cast. The worker thread waits here until the
                // user answers.
                return (DialogResult)Invoke(new ShowUserInteractionDialogCallback(ShowUserInteractionDialog), new object[] { message, title, buttons });
            }
            else
            {
                // The WarningDialog is owned by this form and disposed as soon as it closes.
                using (var dialog = new WarningDialog(message, title, buttons, Resources.UsbRecovery))
                {
                    return dialog.ShowDialog(this);
                }
            }
        }

        public void SetProgress(int progressPercentage, string message, ProgressType progressType)
        {
            MethodInvoker setProgress = null;

            // An ObjectDisposedException from Invoke or the controls is swallowed, so progress
            // reported after the form is disposed is dropped.
            try
            {
                if (InvokeRequired)
                {
                    if (setProgress == null)
                    {
                        setProgress = () =>
                        {
                            SetProgress(progressPercentage, message, progressType);
                        };
                    }

                    // Re-enters SetProgress on the UI thread, where InvokeRequired is false.
                    Invoke(setProgress);
                }
                else
                {
                    plugInStatus.ProgressBar.Value = progressPercentage;
                    switch (progressType)
                    {
                        case ProgressType.Completed:
                            plugInStatus.ProgressBar.ProgressBarState = UI.Controls.ProgressBarState.Completed;
                            break;
                        case ProgressType.Faulted:
                            plugInStatus.ProgressBar.ProgressBarState = UI.Controls.ProgressBarState.Faulted;
                            break;
                        // Normal, or any other value, resets the bar to Normal.
                        default:
                            plugInStatus.ProgressBar.ProgressBarState = UI.Controls.ProgressBarState.Normal;
                            break;
                    }
                    // A null or empty message keeps the previous text, so a caller can update only
                    // the percentage.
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
            }
            else
            {
                // Ends the dialog through the WorkerDialog base class.
                CloseWorkerDialog();
            }
        }

        void IRecoveryDialogView.SetCancelButtonEnabled(bool enabled)
        {
            if (InvokeRequired)
            {
                // This is an explicit interface member, so the delegate is bound through an
                // interface cast.
                Invoke(new Action<bool>(((IRecoveryDialogView)this).SetCancelButtonEnabled), enabled);
            }
            else
            {
                cancelButton.Enabled = enabled;
            }
        }

        private void HandleRecoveryDialogViewLoad(object sender, System.EventArgs e)
        {
            Presenter.HandleRecoveryDialogViewLoad();
        }

        private void HandleCancelButtonClick(object sender, System.EventArgs e)
        {
            Presenter.HandleCancelButtonClick();
        }
    }
}
