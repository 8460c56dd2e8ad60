/*
 * Windows Forms dialog that shows the progress of a product code change and asks the user
 * questions on behalf of the presenter. Its constructor builds the model from the injected
 * services and hands itself and the model to a presenter. The Load event then starts the work, and
 * the Cancel button forwards to the presenter. Every method the presenter calls can arrive on a
 * worker thread, so each one re-invokes itself on the UI thread through Control.Invoke before
 * touching controls. Modal prompts are shown through the injected form host, and the worker waits
 * for the answer because Invoke is synchronous.
 */
namespace Nokia.CareSuite.PlugIns.DeltaProductCodeChange.ProductCodeChangeDialog
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.PlugIns.DataPackageDownload;
    using Nokia.CareSuite.PlugIns.FormHost;
    using Nokia.CareSuite.PlugIns.Policy;
    using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.Preferences;
    using Nokia.CareSuite.Reporting.FiReReporting;

    using Resources = Nokia.CareSuite.PlugIns.DeltaProductCodeChange.Properties.Resources;

    /// <summary>
    ///     ProductCodeChangeDialogView View Implementation
    /// </summary>
    public sealed class ProductCodeChangeDialogView : Nokia.CareSuite.UI.Controls.Dialogs.WorkerDialog,
        IProductCodeChangeDialogView
    {
        /// <summary>
        /// Assigned after InitializeComponent, so it is set only once construction finishes; the
        /// prompts, which run after Load, use it.
        /// </summary>
        private readonly IFormHost formHost;

        private System.ComponentModel.IContainer components;

        private Nokia.CareSuite.UI.Controls.PlugInStatus plugInStatus;

        private Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel careSuiteButtonPanel;

        private Nokia.CareSuite.UI.Controls.CareSuiteButton cancelButton;

        [CLSCompliant(false)]
        public ProductCodeChangeDialogView(
            IDeltaIsi deltaIsi,
            IDeltaFlash deltaFlash,
            DataPackageInfo dataPackageInfo,
            IDataPackageDownload dataPackageDownload,
            IPreferences preferences,
            IFiReReporting fiReReporting,
            ISoftwareUpdatePolicy softwareUpdatePolicy,
            IRefurbishLoggerWrapper refurbishLoggerWrapper,
            IFormHost formHost)
        {
            var model = new ProductCodeChangeDialogModel(
                deltaIsi,
                deltaFlash,
                dataPackageInfo,
                dataPackageDownload,
                preferences,
                fiReReporting,
                softwareUpdatePolicy,
                refurbishLoggerWrapper);

            // The presenter subscribes to model events in its constructor, so it exists before any
            // control is created; it makes no call into the view until Load.
            Presenter = new ProductCodeChangeDialogPresenter(this, model);
            InitializeComponent();
            this.formHost = formHost;
        }

        private delegate DialogResult ShowUserInteractionDialogCallback(
            string message,
            string title,
            MessageBoxButtons buttons);

        private delegate DialogResult ShowUserInteractionImageDialogCallback(
            string message,
            Image image,
            string title,
            MessageBoxButtons buttons);

        /// <summary>
        /// Null after success and the failure exception after an error; the presenter sets it just
        /// before the dialog is closed.
        /// </summary>
        public Exception ProductCodeChangeError { get; set; }

        private ProductCodeChangeDialogPresenter Presenter { get; set; }

        public DialogResult ShowUserInteractionDialog(
            string message,
            string title,
            MessageBoxButtons buttons)
        {
            // Invoke blocks the worker thread until the user closes the prompt, then returns the
            // boxed DialogResult, which is unboxed here.
            if (this.InvokeRequired)
            {
                return
                    (DialogResult)
                    this.Invoke(
                        new ShowUserInteractionDialogCallback(this.ShowUserInteractionDialog), message, title, buttons);
            }

            // The warning dialog is disposed as soon as the form host returns the user's answer.
            using (var dialog = new Nokia.CareSuite.UI.Controls.WarningDialog.WarningDialog(message, title, buttons))
            {
                return formHost.ShowDialog(dialog);
            }
        }

        public DialogResult ShowUserInteractionDialog(
            string message,
            Image image,
            string title,
            MessageBoxButtons buttons)
        {
            if (this.InvokeRequired)
            {
                return
                    (DialogResult)
                    this.Invoke(
                        new ShowUserInteractionImageDialogCallback(this.ShowUserInteractionDialog),
                        message,
                        image,
                        title,
                        buttons);
            }

            // Same as the text-only prompt, but with an image dialog that also takes the
            // UsbProductCodeChange resource.
            using (var dialog = new Nokia.CareSuite.UI.Controls.Dialogs.ImageDialog(message, image, title, buttons, Resources.UsbProductCodeChange))
            {
                return formHost.ShowDialog(dialog);
            }
        }

        public void SetProgress(int progressPercentage, string message, ProgressType progressType)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(
                    new MethodInvoker(() => this.SetProgress(progressPercentage, message, progressType)));
                return;
            }

            // Out-of-range values drop the whole update, including the state and message; for
            // example, -1 or 101 leaves the bar unchanged.
            if (progressPercentage < 0 || progressPercentage > 100)
            {
                return;
            }

            this.plugInStatus.ProgressBar.Value = progressPercentage;

            // Any progress type other than Completed or Faulted shows the bar in its normal state.
            switch (progressType)
            {
                case ProgressType.Completed:
                    this.plugInStatus.ProgressBar.ProgressBarState = Nokia.CareSuite.UI.Controls.ProgressBarState.Completed;
                    break;
                case ProgressType.Faulted:
                    this.plugInStatus.ProgressBar.ProgressBarState = Nokia.CareSuite.UI.Controls.ProgressBarState.Faulted;
                    break;
                default:
                    this.plugInStatus.ProgressBar.ProgressBarState = Nokia.CareSuite.UI.Controls.ProgressBarState.Normal;
                    break;
            }

            // A null or empty message keeps the text from the previous update.
            if (!string.IsNullOrEmpty(message))
            {
                this.plugInStatus.ProgressBar.Text = message;
            }
        }

        public void CloseUserInteractionDialog()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.CloseUserInteractionDialog));
                return;
            }

            base.CloseWorkerDialog();
        }

        /// <summary>
        /// Explicit interface member, so the marshalled delegate must be created through a cast to
        /// the interface.
        /// </summary>
        void IProductCodeChangeDialogView.SetCancelButtonEnabled(bool enabled)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(((IProductCodeChangeDialogView)this).SetCancelButtonEnabled), enabled);
                return;
            }

            this.cancelButton.Enabled = enabled;
        }

        private void HandleProductCodeChangeDialogViewLoad(object sender, EventArgs e)
        {
            this.Presenter.HandleProductCodeChangeDialogViewLoad();
        }

        private void HandleCancelButtonClick(object sender, EventArgs e)
        {
            this.Presenter.HandleCancelButtonClick();
        }

        #region Cleanup
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer
        /// <summary>
        /// Designer-generated layout; it also wires Load to start the work and the Cancel button
        /// click to the presenter.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductCodeChangeDialogView));
            this.plugInStatus = new Nokia.CareSuite.UI.Controls.PlugInStatus();
            this.careSuiteButtonPanel = new Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel();
            this.cancelButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.careSuiteButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // plugInStatus
            // 
            this.plugInStatus.AutoSize = true;
            this.plugInStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plugInStatus.Location = new System.Drawing.Point(0, 0);
            this.plugInStatus.Name = "plugInStatus";
            this.plugInStatus.Padding = new System.Windows.Forms.Padding(10);
            this.plugInStatus.Size = new System.Drawing.Size(394, 175);
            this.plugInStatus.TabIndex = 2;
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add(this.cancelButton);
            this.careSuiteButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 120);
            this.careSuiteButtonPanel.Name = "careSuiteButtonPanel";
            this.careSuiteButtonPanel.Padding = new System.Windows.Forms.Padding(10);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(394, 55);
            this.careSuiteButtonPanel.TabIndex = 3;
            // 
            // cancelButton
            // 
            this.cancelButton.BackColor = System.Drawing.Color.Transparent;
            this.cancelButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.cancelButton.ImageDocked = true;
            this.cancelButton.Location = new System.Drawing.Point(290, 10);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(94, 35);
            this.cancelButton.TabIndex = 0;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.HandleCancelButtonClick);
            // 
            // ProductCodeChangeDialogView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(394, 175);
            this.Controls.Add(this.careSuiteButtonPanel);
            this.Controls.Add(this.plugInStatus);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ProductCodeChangeDialogView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Language Package Change";
            this.Load += new System.EventHandler(this.HandleProductCodeChangeDialogViewLoad);
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
