/*
 * The recovery view of the Sirrah plug-in: the data packages of the selected product type, whether
 * the phone can be recovered over USB in its flash mode, and the start of the recovery, which runs
 * in the recovery dialog. It builds the model and presenter over the services it is given.
 */
namespace Nokia.CareSuite.PlugIns.SirrahRecovery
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
    using Nokia.CareSuite.PlugIns.FormHost;
    using Nokia.CareSuite.PlugIns.SirrahRecovery.Properties;
    using Nokia.CareSuite.PlugIns.SirrahRecovery.RecoveryDialog;
    using Nokia.CareSuite.PlugIns.Policy;
    using Nokia.CareSuite.PlugIns.ProductSelection;
    using Nokia.CareSuite.Preferences;
    using Nokia.CareSuite.Reporting.ActionReporting;
    using Nokia.CareSuite.Reporting.FiReReporting;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.RD.PlugIn.Attributes;
    using FeatureAttribute = Nokia.CareSuite.PlugIns.FeatureAttribute;
    using DataPackage = Nokia.CareSuite.PlugIns.DataPackageAccess.DataPackage;

    /// <summary>
    /// Recovery view for Sirrah.
    /// </summary>
    [PlugIn]
    [FeatureImplementation("Sirrah")]
    [Feature("Recovery", typeof(Resources), "Feature_DisplayName", "UsbRecovery")]
    public class SirrahRecoveryView : PlugInArea, ISirrahRecoveryView, IActivatable
    {
        private readonly IFormHost formHost;
        private readonly SirrahRecoveryPresenter presenter;
        private readonly CheckBox automaticUpdateCheckBox = new CheckBox { AutoSize = true, Text = "Update the list automatically" };
        private readonly CheckBox usbDeadPhoneCheckBox = new CheckBox { AutoSize = true, Text = "USB dead phone recovery", Enabled = false };
        private readonly ListBox dataPackagesListBox = new ListBox { Width = 420, Height = 160 };
        private readonly Button updateButton = new Button { AutoSize = true, Text = "Update list" };
        private readonly Button startButton = new Button { AutoSize = true, Text = "Start", Enabled = false };
        private readonly PictureBox informationPictureBox = new PictureBox { Size = new Size(16, 16), Visible = false };
        private readonly Label informationLabel = new Label { AutoSize = true, Visible = false };
        private readonly LinkLabel moreLink = new LinkLabel { AutoSize = true, Text = "More", Visible = false };
        private readonly ToolTip toolTip = new ToolTip();
        private List<DataPackage> dataPackages = new List<DataPackage>();

        [CLSCompliant(false)]
        public SirrahRecoveryView(ISelectedConnection selectedConnection, IActionReporting reportSender, ISelectedProduct selectedProduct, IPreferences preferences, IApplicationNetworkMode applicationNetworkMode, IDataPackageDownload dataPackageDownload, IFiReReporting fiReReporting, IDataPackagesPolicy dataPackagesPolicy, IDataPackageAccess dataPackageAccess, IFormHost formHost)
        {
            this.formHost = formHost;
            this.PlugInName = Resources.Feature_DisplayName;
            this.InitializeComponent();
            var model = new SirrahRecoveryModel(selectedConnection, reportSender, selectedProduct, preferences, applicationNetworkMode, dataPackageDownload, fiReReporting, dataPackagesPolicy, dataPackageAccess);
            this.presenter = new SirrahRecoveryPresenter(this, model);
        }

        public event EventHandler<System.EventArgs> AutomaticUpdateChanged;

        public event EventHandler<System.EventArgs> DataPackageSelectionChanged;

        public bool AutomaticUpdate
        {
            get { return this.automaticUpdateCheckBox.Checked; }
            set { this.automaticUpdateCheckBox.Checked = value; }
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

        public void EnableUsbDeadPhoneRecovery(bool enabled)
        {
            this.usbDeadPhoneCheckBox.Checked = enabled;
        }

        public void ShowSoftwareUpdateSucceeded(string message, bool sucess)
        {
            this.ShowInformation(message);
        }

        public void ShowSoftwareUpdateFailed(string message, Exception exception)
        {
            this.ShowInformation(exception == null ? message : message + " " + exception.Message);
        }

        public void ShowErrorDialog(string message)
        {
            this.formHost.ShowErrorDialog(this, message);
        }

        public void ShowRecoveryDialog(DataPackageInfo dataPackageInfo, IDataPackageDownload dataPackageDownload, IPreferences preferences)
        {
            using (var dialog = new RecoveryDialogView(dataPackageInfo, dataPackageDownload, preferences, this.formHost))
            {
                this.formHost.ShowDialog(this, dialog);
                this.presenter.HandleRecoveryCompleted(dialog.RecoveryError);
            }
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

        private void ShowInformation(string message)
        {
            this.informationPictureBox.Visible = false;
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
            panel.Controls.AddRange(new Control[] { this.usbDeadPhoneCheckBox, this.automaticUpdateCheckBox, this.dataPackagesListBox, buttons, information });
            this.panel1.Controls.Add(panel);
            this.automaticUpdateCheckBox.CheckedChanged += (sender, e) => this.Raise(this.AutomaticUpdateChanged);
            this.dataPackagesListBox.SelectedIndexChanged += (sender, e) => this.Raise(this.DataPackageSelectionChanged);
            this.updateButton.Click += (sender, e) => this.presenter.UpdateInstalledDataPackagesView();
            this.startButton.Click += (sender, e) => this.presenter.StartRecovery();
            this.moreLink.LinkClicked += (sender, e) => this.presenter.OnLoadAllSoftwareVersionsClick();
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
