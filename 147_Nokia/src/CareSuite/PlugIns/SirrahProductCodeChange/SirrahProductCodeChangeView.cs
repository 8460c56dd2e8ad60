/*
 * The product code change view of the Sirrah plug-in: the phone's current product code and software
 * version, the data packages of its product type to change to, and the start of the change, which
 * runs in the product code change dialog. It builds the model and presenter over the services it
 * is given.
 */
namespace Nokia.CareSuite.PlugIns.SirrahProductCodeChange
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using Nokia.CareSuite.Connectivity;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.Net;
    using Nokia.CareSuite.PlugIns.DataPackageAccess;
    using Nokia.CareSuite.PlugIns.DataPackageDownload;
    using Nokia.CareSuite.PlugIns.SirrahProductCodeChange.SirrahFactory;
    using Nokia.CareSuite.PlugIns.SirrahProductCodeChange.ProductCodeChangeDialog;
    using Nokia.CareSuite.PlugIns.SirrahProductCodeChange.Properties;
    using Nokia.CareSuite.PlugIns.FormHost;
    using Nokia.CareSuite.PlugIns.Policy;
    using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
    using Nokia.CareSuite.Preferences;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.Reporting.ActionReporting;
    using Nokia.CareSuite.Reporting.FiReReporting;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.RD.PlugIn.Attributes;
    using DataPackage = Nokia.CareSuite.PlugIns.DataPackageAccess.DataPackage;

    /// <summary>
    /// Product code change view for Sirrah.
    /// </summary>
    [PlugIn]
    [Feature("Product Code Change", typeof(Resources), "Feature_DisplayName", "UsbProductCodeChange")]
    [FeatureImplementation("Sirrah")]
    public class SirrahProductCodeChangeView : PlugInArea, ISirrahProductCodeChangeView, IActivatable
    {
        private readonly ISirrahAt sirrahAt;
        private readonly ISirrahIsi sirrahIsi;
        private readonly IFiReReporting fiReReporting;
        private readonly ISoftwareUpdatePolicy softwareUpdatePolicy;
        private readonly IRefurbishLoggerWrapper refurbishLoggerWrapper;
        private readonly IFormHost formHost;
        private readonly SirrahProductCodeChangePresenter presenter;
        private readonly Label productCodeLabel = new Label { AutoSize = true };
        private readonly Label softwareVersionLabel = new Label { AutoSize = true };
        private readonly CheckBox automaticUpdateCheckBox = new CheckBox { AutoSize = true, Text = "Update the list automatically" };
        private readonly ListBox dataPackagesListBox = new ListBox { Width = 420, Height = 160 };
        private readonly Button updateButton = new Button { AutoSize = true, Text = "Update list" };
        private readonly Button startButton = new Button { AutoSize = true, Text = "Start" };
        private readonly PictureBox informationPictureBox = new PictureBox { Size = new Size(16, 16), Visible = false };
        private readonly Label informationLabel = new Label { AutoSize = true, Visible = false };
        private readonly LinkLabel moreLink = new LinkLabel { AutoSize = true, Text = "More", Visible = false };
        private readonly ToolTip toolTip = new ToolTip();
        private List<DataPackage> dataPackages = new List<DataPackage>();

        [CLSCompliant(false)]
        public SirrahProductCodeChangeView(ISirrahAt sirrahAt, ISirrahIsi sirrahIsi, ISelectedConnection selectedConnection, IActionReporting reportSender, IPreferences preferences, IApplicationNetworkMode applicationNetworkMode, IFiReReporting fiReReporting, IDataPackageDownload dataPackageDownload, IDataPackagesPolicy dataPackagesPolicy, IDataPackageAccess dataPackageAccess, ISoftwareUpdatePolicy softwareUpdatePolicy, IRefurbishLoggerWrapper refurbishLoggerWrapper, IFormHost formHost)
        {
            this.sirrahAt = sirrahAt;
            this.sirrahIsi = sirrahIsi;
            this.fiReReporting = fiReReporting;
            this.softwareUpdatePolicy = softwareUpdatePolicy;
            this.refurbishLoggerWrapper = refurbishLoggerWrapper;
            this.formHost = formHost;
            this.PlugInName = Resources.Feature_DisplayName;
            this.InitializeComponent();
            var model = new SirrahProductCodeChangeModel(sirrahAt, sirrahIsi, new SirrahComponentsFactory(), selectedConnection, reportSender, preferences, applicationNetworkMode, dataPackageDownload, fiReReporting, dataPackagesPolicy, dataPackageAccess);
            this.presenter = new SirrahProductCodeChangePresenter(this, model);
        }

        public event EventHandler<System.EventArgs> AutomaticUpdateChanged;

        public event EventHandler<System.EventArgs> DataPackageSelectionChanged;

        public bool AutomaticUpdate
        {
            get { return this.automaticUpdateCheckBox.Checked; }
            set { this.automaticUpdateCheckBox.Checked = value; }
        }

        public string CurrentSoftwareVersion
        {
            set { this.softwareVersionLabel.Text = "Software version: " + value; }
        }

        public string CurrentProductCode
        {
            set { this.productCodeLabel.Text = "Product code: " + value; }
        }

        public bool StartEnabled
        {
            set { this.startButton.Enabled = value; }
        }

        public bool UpdateEnabled
        {
            set { this.updateButton.Enabled = value; }
        }

        public DataPackage SelectedDataPackage
        {
            get { return this.dataPackagesListBox.SelectedIndex < 0 ? null : this.dataPackages[this.dataPackagesListBox.SelectedIndex]; }
        }

        public IEnumerable<DataPackage> AvailableDataPackages
        {
            set { this.SetDataPackages(value); }
        }

        public void Activate()
        {
            this.presenter.Activate();
        }

        public void Deactivate()
        {
            this.presenter.Deactivate();
        }

        public TaskScheduler CreateTaskScheduler()
        {
            return TaskScheduler.FromCurrentSynchronizationContext();
        }

        public void SetInformationLabelVisible(bool visible)
        {
            this.informationLabel.Visible = visible;
        }

        public void SetInformationPictureBoxVisible(bool visible)
        {
            this.informationPictureBox.Visible = visible;
        }

        public void SetInformationLabelText(string text)
        {
            this.informationLabel.Text = text;
        }

        public void SetInformationLabelToolTipText(string text)
        {
            this.toolTip.SetToolTip(this.informationLabel, text);
        }

        public void SetInformationPictureBoxBitmap(Bitmap bitmap)
        {
            this.informationPictureBox.Image = bitmap;
        }

        public void SetMoreLinkVisible(bool visible)
        {
            this.moreLink.Visible = visible;
        }

        public void AdjustInstalledDataPackagesView()
        {
            this.dataPackagesListBox.Refresh();
        }

        public void ClearInstalledDataPackages()
        {
            this.SetDataPackages(Enumerable.Empty<DataPackage>());
        }

        public void ClearInstalledDataPackagesFilters()
        {
        }

        public void ShowSoftwareUpdateSucceeded(string message, bool success)
        {
            this.ShowInformation(message);
        }

        public void ShowSoftwareUpdateFailed(string message, Exception exception)
        {
            this.ShowInformation(exception == null ? message : message + " " + exception.Message);
        }

        public void ShowProductCodeChangeDialog(DataPackageInfo dataPackageInfo, IDataPackageDownload dataPackageDownload, IPreferences preferences)
        {
            using (var dialog = new ProductCodeChangeDialogView(this.sirrahAt, this.sirrahIsi, dataPackageInfo, dataPackageDownload, preferences, this.fiReReporting, this.softwareUpdatePolicy, this.refurbishLoggerWrapper, this.formHost))
            {
                this.formHost.ShowDialog(this, dialog);
                this.presenter.HandleProductCodeChangeCompleted(dialog.ProductCodeChangeError);
            }
        }

        public void ShowProductCodeChangeResult(string message, bool succeeded, Exception error)
        {
            this.ShowInformation(message);
        }

        public void SetDataPackages(IEnumerable<DataPackage> packages)
        {
            this.dataPackages = packages.ToList();
            this.dataPackagesListBox.Items.Clear();
            foreach (var dataPackage in this.dataPackages)
            {
                this.dataPackagesListBox.Items.Add(dataPackage.ProductCode + "  " + dataPackage.SoftwareVersion + "  " + dataPackage.VariantDescription);
            }
        }

        public void ShowAvailabilityErrorMessage(string errorMessage)
        {
            this.informationLabel.Text = errorMessage;
            this.informationLabel.Visible = !string.IsNullOrEmpty(errorMessage);
        }

        public void SetStartButtonState(bool refurbishAvailable)
        {
            this.startButton.Enabled = refurbishAvailable;
        }

        private void ShowInformation(string message)
        {
            this.informationLabel.Text = message;
            this.informationLabel.Visible = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.toolTip.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(12) };
            var buttons = new FlowLayoutPanel { AutoSize = true };
            var information = new FlowLayoutPanel { AutoSize = true };
            buttons.Controls.AddRange(new Control[] { this.updateButton, this.startButton });
            information.Controls.AddRange(new Control[] { this.informationPictureBox, this.informationLabel, this.moreLink });
            panel.Controls.AddRange(new Control[] { this.productCodeLabel, this.softwareVersionLabel, this.automaticUpdateCheckBox, this.dataPackagesListBox, buttons, information });
            this.panel1.Controls.Add(panel);
            this.automaticUpdateCheckBox.CheckedChanged += (sender, e) => this.Raise(this.AutomaticUpdateChanged);
            this.dataPackagesListBox.SelectedIndexChanged += (sender, e) => this.Raise(this.DataPackageSelectionChanged);
            this.updateButton.Click += (sender, e) => this.presenter.UpdateInstalledDataPackagesView();
            this.startButton.Click += (sender, e) => this.presenter.ChangeProductCode();
        }

        private void Raise(EventHandler<System.EventArgs> handler)
        {
            if (handler != null)
            {
                handler(this, System.EventArgs.Empty);
            }
        }
    }
}
