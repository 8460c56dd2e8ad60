/*
 * The dialog of a running product code change: its progress and a Cancel button. Its methods may
 * be called from the worker that changes the product code; they run on the dialog's thread.
 */
namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange.ProductCodeChangeDialog
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Nokia.CareSuite.PlugIns.PapiProductCodeChange.Properties;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.CareSuite.UI.Controls.Dialogs;

    internal sealed class ProductCodeChangeDialogView : WorkerDialog, IProductCodeChangeDialogView
    {
        private readonly PlugInStatus plugInStatus = new PlugInStatus();
        private readonly CareSuiteButtonPanel buttonPanel = new CareSuiteButtonPanel();
        private readonly CareSuiteButton cancelButton = new CareSuiteButton();

        public ProductCodeChangeDialogView()
        {
            this.SuspendLayout();
            this.plugInStatus.Dock = DockStyle.Fill;
            this.plugInStatus.Padding = new Padding(10);
            this.plugInStatus.Name = "plugInStatus";
            this.cancelButton.Dock = DockStyle.Right;
            this.cancelButton.Size = new Size(94, 35);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Text = Resources.CancelButtonText;
            this.cancelButton.Click += (sender, e) => this.OnCancelClick(e);
            this.buttonPanel.Dock = DockStyle.Bottom;
            this.buttonPanel.Padding = new Padding(10);
            this.buttonPanel.Size = new Size(394, 55);
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.ClientSize = new Size(394, 175);
            this.Controls.Add(this.plugInStatus);
            this.Controls.Add(this.buttonPanel);
            this.Name = "ProductCodeChangeDialogView";
            this.Text = Resources.FullFeature_DisplayName;
            this.ResumeLayout(false);
        }

        public event EventHandler CancelClick;

        public void Initialize()
        {
            this.plugInStatus.ProgressBar.Value = 0;
            this.plugInStatus.ProgressBar.Text = string.Empty;
            this.cancelButton.Enabled = true;
        }

        void IProductCodeChangeDialogView.Show()
        {
            this.ShowDialog();
        }

        public void CloseProductCodeChangeDialog()
        {
            this.InvokeIfNeeded(this.CloseWorkerDialog);
        }

        public void SetCancelButtonEnabled(bool enabled)
        {
            this.InvokeIfNeeded(() => { this.cancelButton.Enabled = enabled; });
        }

        public void SetProgress(int progressPercentage, string message, ProgressType progressType)
        {
            this.InvokeIfNeeded(() =>
                {
                    if (progressPercentage >= 0 && progressPercentage <= 100)
                    {
                        this.plugInStatus.ProgressBar.Value = progressPercentage;
                    }

                    if (!string.IsNullOrEmpty(message))
                    {
                        this.plugInStatus.ProgressBar.Text = message;
                    }
                });
        }

        public DialogResult ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons)
        {
            var result = DialogResult.None;
            this.InvokeIfNeeded(() =>
                {
                    using (var dialog = new UI.Controls.WarningDialog.WarningDialog(message, title, buttons))
                    {
                        result = dialog.ShowDialog(this);
                    }
                });
            return result;
        }

        private void OnCancelClick(EventArgs e)
        {
            var handler = this.CancelClick;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
