namespace Nokia.CareSuite.PlugIns.GammaRefurbish
{
    using System;
    using System.Windows.Forms;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.PlugIns.DataPackageDownload;
    using Nokia.CareSuite.PlugIns.FormHost;
    using Nokia.CareSuite.PlugIns.GammaRefurbish.Properties;
    using Nokia.CareSuite.PlugIns.GammaRefurbish.RefurbishDialog;
    using Nokia.CareSuite.PlugIns.Policy;
    using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
    using Nokia.CareSuite.Preferences;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.Reporting.ActionReporting;
    using Nokia.CareSuite.Reporting.FiReReporting;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.RD.PlugIn.Attributes;

    /// <summary>
    /// The refurbish view of a Gamma phone: the phone's and the selected data package's software
    /// versions, and the start of the refurbish, which flashes the package in the refurbish dialog
    /// (checking the package's hardware IDs against the phone, as the Gamma configurations do).
    /// </summary>
    [PlugIn]
    [Feature("Refurbish", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    [FeatureImplementation("Gamma")]
    public class GammaRefurbishView : PlugInArea, IGammaRefurbishView, IActivatable
    {
        private readonly IGammaIsi gamma;
        private readonly IDataPackage dataPackage;
        private readonly IDataPackageDownload dataPackageDownload;
        private readonly IRefurbishLoggerWrapper refurbishLoggerWrapper;
        private readonly IPreferences preferences;
        private readonly IFiReReporting fiReReporting;
        private readonly ISoftwareUpdatePolicy softwareUpdatePolicy;
        private readonly IFormHost formHost;
        private readonly IGammaComponentsFactory gammaComponentsFactory = new GammaComponentsFactory();
        private readonly ISystemContext systemContext = new SystemContext();
        private readonly GammaFlashingPolicy gammaFlashingPolicy = new GammaFlashingPolicy(true, false);
        private readonly GammaRefurbishPresenter presenter;
        private readonly Label currentSoftwareVersionLabel = new Label { AutoSize = true, Text = "Current software version:" };
        private readonly Label newSoftwareVersionLabel = new Label { AutoSize = true, Text = "New software version:" };
        private readonly Button startButton = new Button { AutoSize = true, Text = "Start", Enabled = false };
        private readonly Label resultLabel = new Label { AutoSize = true };

        [CLSCompliant(false)]
        public GammaRefurbishView(IGammaIsi gamma, IDataPackage dataPackage, IDataPackageDownload dataPackageDownload, IActionReporting actionReportSender, ISoftwareUpdatePolicy softwareUpdatePolicy, IRefurbishLoggerWrapper refurbishLoggerWrapper, IPreferences preferences, IFiReReporting fiReReporting, IFormHost formHost)
        {
            this.PlugInName = Resources.Feature_DisplayName;
            this.gamma = gamma;
            this.dataPackage = dataPackage;
            this.dataPackageDownload = dataPackageDownload;
            this.refurbishLoggerWrapper = refurbishLoggerWrapper;
            this.preferences = preferences;
            this.fiReReporting = fiReReporting;
            this.softwareUpdatePolicy = softwareUpdatePolicy;
            this.formHost = formHost;
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(12) };
            panel.Controls.AddRange(new Control[] { this.currentSoftwareVersionLabel, this.newSoftwareVersionLabel, this.startButton, this.resultLabel });
            this.panel1.Controls.Add(panel);
            this.startButton.Click += (sender, e) => this.presenter.HandleRefurbishButtonClick();
            var model = new GammaRefurbishModel(gamma, dataPackage, actionReportSender, softwareUpdatePolicy, this.gammaComponentsFactory, this.systemContext);
            this.presenter = new GammaRefurbishPresenter(this, model);
        }

        void IGammaRefurbishView.SetCurrentSoftwareVersionLabel(string currentSoftwareVersion)
        {
            this.OnUiThread(() => this.currentSoftwareVersionLabel.Text = "Current software version: " + currentSoftwareVersion);
        }

        void IGammaRefurbishView.SetNewSoftwareVersionLabel(string newSoftwareVersion)
        {
            this.OnUiThread(() => this.newSoftwareVersionLabel.Text = "New software version: " + newSoftwareVersion);
        }

        void IGammaRefurbishView.SetStartButtonState(bool refurbishAvailable)
        {
            this.OnUiThread(() => this.startButton.Enabled = refurbishAvailable);
        }

        void IGammaRefurbishView.ShowRefurbishDialog()
        {
            using (var dialog = new RefurbishDialogView(this.gamma, this.dataPackage.CurrentDataPackage, this.dataPackageDownload, this.gammaComponentsFactory, this.systemContext, this.refurbishLoggerWrapper, this.preferences, this.fiReReporting, this.softwareUpdatePolicy, this.gammaFlashingPolicy, this.formHost))
            {
                this.formHost.ShowDialog(this, dialog);
                this.presenter.HandleRefurbishCompleted(dialog.RefurbishError, dialog.Canceled);
            }
        }

        void IGammaRefurbishView.ShowSoftwareUpdateSucceeded(string message, bool success)
        {
            this.OnUiThread(() => this.resultLabel.Text = message);
        }

        void IGammaRefurbishView.ShowSoftwareUpdateFailed(string message, Exception exception)
        {
            this.OnUiThread(() => this.resultLabel.Text = exception == null ? message : message + " " + exception.Message);
        }

        void IActivatable.Activate()
        {
            this.presenter.Activate();
        }

        void IActivatable.Deactivate()
        {
            this.presenter.Deactivate();
        }

        private void OnUiThread(MethodInvoker action)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(action);
                return;
            }

            action();
        }
    }
}
