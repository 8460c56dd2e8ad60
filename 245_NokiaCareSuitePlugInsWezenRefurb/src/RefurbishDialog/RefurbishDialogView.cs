/*
 * The dialog window behind the refurbish presenter. The constructor builds the dialog model from
 * the injected services and wires a presenter to it. The form's Load and Cancel click are
 * forwarded to the presenter. Each view method the presenter calls moves itself onto the UI thread
 * with Invoke before it touches controls. Invoke blocks the calling thread, so a worker thread
 * that asks for a prompt waits until the user answers.
 */
using System;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Dialogs;
using Nokia.CareSuite.UI.Controls.WarningDialog;
using Nokia.CareSuite.PlugIns.WezenRefurbish.Properties;

namespace Nokia.CareSuite.PlugIns.WezenRefurbish.RefurbishDialog
{
    public partial class RefurbishDialogView : WorkerDialog, IRefurbishDialogView
    {
        private readonly RefurbishDialogPresenter presenter;

        public RefurbishDialogView(
            Nokia.CareSuite.ProductAdaptation.IWezen wezen,
            Nokia.CareSuite.DataPackages.DataPackageInfo dataPackage,
            IDataPackageDownload dataPackageDownload,
            IWezenComponentsFactory wezenComponentsFactory,
            ISystemContext systemContext,
            PlugIns.RefurbishLoggerWrapper.IRefurbishLoggerWrapper refurbishLoggerWrapper,
            Nokia.CareSuite.Preferences.IPreferences preferences,
            Nokia.CareSuite.Reporting.FiReReporting.IFiReReporting fiReReporting)
        {
            // The controls are created first; the presenter is made last and subscribes to the
            // model in its own constructor.
            InitializeComponent();

            var refurbishModel = new RefurbishDialogModel(
                wezen,
                dataPackage,
                dataPackageDownload,
                wezenComponentsFactory,
                systemContext,
                refurbishLoggerWrapper,
                preferences,
                fiReReporting);

            presenter = new RefurbishDialogPresenter(this, refurbishModel);
        }

        /// <summary>
        /// Delegate types that let the interface methods call themselves again on the UI thread.
        /// </summary>
        private delegate void SetProgressCallback(int progressPercentage, string message);

        private delegate DialogResult ShowUserInteractionDialogCallback(string message, string title, MessageBoxButtons buttons);

        public Exception RefurbishError { get; set; }

        public bool Canceled { get; set; }

        DialogResult IRefurbishDialogView.ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons)
        {
            if (InvokeRequired)
            {
                // Calls this same method again on the UI thread and casts the boxed result back to
                // DialogResult.
                return (DialogResult)Invoke(new ShowUserInteractionDialogCallback(((IRefurbishDialogView)this).ShowUserInteractionDialog), new object[] { message, title, buttons });
            }
            // The prompt is modal to this form and is disposed once the user answers.
            using (WarningDialog dialog = new WarningDialog(message, title, buttons, Resources.Feature_Icon))
            {
                return dialog.ShowDialog(this);
            }
        }

        void IRefurbishDialogView.SetProgress(int progressPercentage, string message)
        {
            try
            {
                if (InvokeRequired)
                {
                    // Runs the method again on the UI thread and returns, so the control code
                    // below runs only there.
                    Invoke(new SetProgressCallback(((IRefurbishDialogView)this).SetProgress), new object[] { progressPercentage, message });
                    return;
                }
                status.ProgressBar.Value = progressPercentage;
                // A null or empty message keeps the previous text, so an update that carries only
                // a percentage does not blank it.
                if (!String.IsNullOrEmpty(message))
                {
                    status.ProgressBar.Text = message;
                }
            }
            catch (ObjectDisposedException) // May occur due to Windows Forms threading issues.
            {
                // Ignore exception (see catch clause.)
            }
        }

        void IRefurbishDialogView.Close()
        {
            if (InvokeRequired)
            {
                // Calls this method again on the UI thread, where the else branch runs
                // CloseWorkerDialog.
                Invoke(new MethodInvoker(((IRefurbishDialogView)this).Close));
            }
            else
            {
                CloseWorkerDialog();
            }
        }

        void IRefurbishDialogView.SetCancelButtonEnabled(bool enabled)
        {
            if (InvokeRequired)
            {
                // Uses Action<bool> as the delegate here instead of a declared delegate type.
                Invoke(new Action<bool>(((IRefurbishDialogView)this).SetCancelButtonEnabled), new object[] { enabled });
            }
            else
            {
                cancelButton.Enabled = enabled;
            }
        }

        private void HandleRefurbishDialogViewLoad(object sender, System.EventArgs e)
        {
            // The presenter's download flow starts only once the dialog loads.
            presenter.OnRefurbishDialogLoad();
        }

        private void HandleCancelButtonClick(object sender, System.EventArgs e)
        {
            presenter.OnCancelButtonClick();
        }
    }
}
