namespace Nokia.CareSuite.PlugIns.GammaProductCodeChange.ProductCodeChangeDialog
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Nokia.CareSuite.Preferences;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.PlugIns.DataPackageDownload;
    using Nokia.CareSuite.PlugIns.DataPackageInformation.Browser;
    using Nokia.CareSuite.PlugIns.FormHost;
    using Nokia.CareSuite.PlugIns.GammaProductCodeChange.GammaFactory;
    using Nokia.CareSuite.PlugIns.Policy;
    using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
    using Nokia.CareSuite.Reporting.FiReReporting;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.CareSuite.UI.Controls.Dialogs;
    using Nokia.CareSuite.UI.Controls.WarningDialog;

    /// <summary>
    /// View for showing user product code change and progress.
    /// </summary>
    public partial class ProductCodeChangeDialogView : WorkerDialog, IProductCodeChangeDialogView
    {
        private readonly IFormHost formHost;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductCodeChangeDialogView"/> class.
        /// </summary>
        /// <param name="gammaIsi">IGammaIsi instance which is required by the device.</param>
        /// <param name="dataPackageInfo">Data package information which is used in product code change.</param>
        /// <param name="dataPackageDownload">Data package download plugin which is used to download language package.</param>
        /// <param name="preferences">IPreferences instance which is used to store preferences of Product code plugin.</param>
        /// <param name="fiReReporting">FiRe instance which is used in reporting.</param>
        /// <param name="softwareUpdatePolicy">Software update policy instance.</param>
        /// <param name="refurbishLoggerWrapper">Refurbish logger wrapper instance.</param>
        /// <param name="formHost">Form host instance.</param>
        /// <param name="gammaFlashingPolicy">Gamma flashing policy.</param>
        [System.CLSCompliant(false)]
        public ProductCodeChangeDialogView(
            IGammaIsi gammaIsi,
            Nokia.CareSuite.DataPackages.DataPackageInfo dataPackageInfo,
            IDataPackageDownload dataPackageDownload,
            IPreferences preferences,
            IFiReReporting fiReReporting,
            ISoftwareUpdatePolicy softwareUpdatePolicy,
            IRefurbishLoggerWrapper refurbishLoggerWrapper,
            IFormHost formHost,
            GammaFlashingPolicy gammaFlashingPolicy)
        {
            var model = new ProductCodeChangeDialogModel(gammaIsi, dataPackageInfo, dataPackageDownload, preferences, fiReReporting, softwareUpdatePolicy, refurbishLoggerWrapper, gammaFlashingPolicy);
            this.Presenter = new ProductCodeChangeDialogPresenter(this, model);
            this.formHost = formHost;
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the exception occured during the product code change. Null if no exception occurred.
        /// </summary>
        public Exception ProductCodeChangeError { get; set; }

        private ProductCodeChangeDialogPresenter Presenter { get; set; }

        /// <summary>
        /// Shows user interaction dialog.
        /// </summary>
        /// <param name="message">Message to display.</param>
        /// <param name="title">Title of the dialog.</param>
        /// <param name="buttons">Buttons displayed on the dialog.</param>
        /// <returns>Result of the dialog.</returns>
        public DialogResult ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    return (DialogResult)this.Invoke(new ShowUserInteractionDialogCallback(this.ShowUserInteractionDialog), message, title, buttons);
                }

                using (var warningDialog = new WarningDialog(message, title, buttons))
                {
                    return formHost.ShowDialog(warningDialog);
                }
            }
            catch (Exception exception)
            {
                this.ProductCodeChangeError = exception;
                return DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Used to show product code change user interaction dialog.
        /// </summary>
        /// <param name="message">Message to display.</param>
        /// <param name="image">Image to display.</param>
        /// <param name="title">Title of the dialog.</param>
        /// <param name="buttons">Buttons displayed on the dialog.</param>
        /// <returns>Result of the dialog.</returns>
        public DialogResult ShowUserInteractionDialog(string message, Image image, string title, MessageBoxButtons buttons)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    return (DialogResult)this.Invoke(new ShowUserInteractionImageDialogCallback(this.ShowUserInteractionDialog), message, image, title, buttons);
                }

                using (var productCodeChangeDialog = new ImageDialog(message, image, title, buttons, Properties.Resources.UsbProductCodeChange))
                {
                    return formHost.ShowDialog(productCodeChangeDialog);
                }
            }
            catch (Exception exception)
            {
                this.ProductCodeChangeError = exception;
                return DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Sets the progress percentage and status message.
        /// </summary>
        /// <param name="progressPercentage">Progress percentage to set.</param>
        /// <param name="message">Progress message to set.</param>
        /// <param name="progressType">ProgressType instance to determine progress type.</param>
        public void SetProgress(int progressPercentage, string message, ProgressType progressType)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker mi = () => this.SetProgress(progressPercentage, message, progressType);
                this.Invoke(mi);
                return;
            }

            if (progressPercentage < 0 || progressPercentage > 100)
            {
                // skip progress indication
                return;
            }

            this.plugInStatus.ProgressBar.Value = progressPercentage;

            switch (progressType)
            {
                case ProgressType.Completed:
                    this.plugInStatus.ProgressBar.ProgressBarState = ProgressBarState.Completed;
                    break;
                case ProgressType.Faulted:
                    this.plugInStatus.ProgressBar.ProgressBarState = ProgressBarState.Faulted;
                    break;
                default:
                    this.plugInStatus.ProgressBar.ProgressBarState = ProgressBarState.Normal;
                    break;
            }

            if (!string.IsNullOrEmpty(message))
            {
                this.plugInStatus.ProgressBar.Text = message;
            }
        }

        /// <summary>
        /// Closes user interaction dialog.
        /// </summary>
        public void CloseUserInteractionDialog()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.CloseUserInteractionDialog));
            }
            else
            {
                this.CloseWorkerDialog();
            }
        }

        /// <summary>
        /// Sets the cancel button state.
        /// </summary>
        /// <param name="enabled">True to enable cancel button.</param>
        void IProductCodeChangeDialogView.SetCancelButtonEnabled(bool enabled)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(((IProductCodeChangeDialogView)this).SetCancelButtonEnabled), enabled);
            }
            else
            {
                this.cancelButton.Enabled = enabled;
            }
        }

        private delegate DialogResult ShowUserInteractionDialogCallback(string message, string title, MessageBoxButtons buttons);

        private delegate DialogResult ShowUserInteractionImageDialogCallback(string message, Image image, string title, MessageBoxButtons buttons);

        private void HandleProductCodeChangeDialogViewLoad(object sender, EventArgs e)
        {
            this.Presenter.HandleProductCodeChangeDialogViewLoad();
        }

        private void HandleCancelButtonClick(object sender, EventArgs e)
        {
            this.Presenter.HandleCancelButtonClick();
        }
    }
}
