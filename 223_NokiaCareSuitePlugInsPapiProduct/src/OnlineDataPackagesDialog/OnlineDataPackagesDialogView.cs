/*
 * The dialog of "Find online": the newest data packages of the product in the firmware repository
 * (code, variant, version), of which the user downloads one. The list is filled from a worker
 * thread, so the view's methods run on the dialog's thread.
 */
namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange.OnlineDataPackagesDialog
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.FiRe;
    using Nokia.CareSuite.PlugIns.DataPackageDownload;
    using Nokia.CareSuite.PlugIns.PapiProductCodeChange.DataPackages;
    using Nokia.CareSuite.PlugIns.PapiProductCodeChange.Properties;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.ProductApi.Product;

    internal sealed class OnlineDataPackagesDialogView : CareSuiteForm, IOnlineDataPackagesDialogView, IDataPackagesView
    {
        private readonly OnlineDataPackagesDialogPresenter presenter;
        private readonly DataGridView dataPackagesGrid = new DataGridView();
        private readonly Label loadingLabel = new Label();
        private readonly CareSuiteButtonPanel buttonPanel = new CareSuiteButtonPanel();
        private readonly CareSuiteButton downloadButton = new CareSuiteButton();
        private readonly CareSuiteButton closeButton = new CareSuiteButton();
        private readonly DataPackageList dataPackages;

        public OnlineDataPackagesDialogView(
            string productType,
            string softwareVersion,
            IDataPackageDownload dataPackageDownload,
            IFiReManager fiReManager,
            IProduct product)
        {
            this.SuspendLayout();
            this.dataPackagesGrid.Name = "dataPackagesGrid";
            this.dataPackagesGrid.Dock = DockStyle.Fill;
            this.dataPackagesGrid.ReadOnly = true;
            this.dataPackagesGrid.AllowUserToAddRows = false;
            this.dataPackagesGrid.MultiSelect = false;
            this.dataPackagesGrid.RowHeadersVisible = false;
            this.dataPackagesGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataPackagesGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataPackagesGrid.Columns.Add("ProductCode", Resources.ProductCodeColumnHeader);
            this.dataPackagesGrid.Columns.Add("VariantName", Resources.VariantNameColumnHeader);
            this.dataPackagesGrid.Columns.Add("SoftwareVersion", Resources.SoftwareVersionColumnHeader);
            this.dataPackagesGrid.SelectionChanged += (sender, e) => this.OnDataPackageSelectionChanged(e);
            this.loadingLabel.Dock = DockStyle.Top;
            this.loadingLabel.Text = Resources.LoadingDataPackagesLabel;
            this.downloadButton.Name = "downloadButton";
            this.downloadButton.Text = Resources.DownloadButtonText;
            this.downloadButton.Dock = DockStyle.Right;
            this.downloadButton.Size = new Size(94, 35);
            this.downloadButton.Enabled = false;
            this.downloadButton.Click += (sender, e) => this.presenter.HandleDownloadClick();
            this.closeButton.Name = "closeButton";
            this.closeButton.Text = Resources.CloseButtonText;
            this.closeButton.Dock = DockStyle.Right;
            this.closeButton.Size = new Size(94, 35);
            this.closeButton.DialogResult = DialogResult.Cancel;
            this.buttonPanel.Dock = DockStyle.Bottom;
            this.buttonPanel.Padding = new Padding(10);
            this.buttonPanel.Size = new Size(480, 55);
            this.buttonPanel.Controls.Add(this.downloadButton);
            this.buttonPanel.Controls.Add(this.closeButton);
            this.ClientSize = new Size(480, 320);
            this.Controls.Add(this.dataPackagesGrid);
            this.Controls.Add(this.loadingLabel);
            this.Controls.Add(this.buttonPanel);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Resources.OnlineDataPackagesDialogTitle;
            this.ResumeLayout(false);

            this.dataPackages = new DataPackageList(this);
            this.presenter = new OnlineDataPackagesDialogPresenter(
                this,
                new OnlineDataPackagesDialogModel(productType, softwareVersion, dataPackageDownload, fiReManager, product));
        }

        public event EventHandler<EventArgs> DataPackageSelectionChanged;

        public IDataPackageList DataPackages
        {
            get { return this.dataPackages; }
        }

        public bool DownloadEnabled
        {
            set { this.InvokeIfNeeded(() => { this.downloadButton.Enabled = value; }); }
        }

        public bool ShowLoadingProgress
        {
            set { this.InvokeIfNeeded(() => { this.loadingLabel.Visible = value; }); }
        }

        public Exception Error { get; set; }

        public DataPackageInfo SelectedDataPackage
        {
            get
            {
                DataPackageInfo selected = null;
                this.InvokeIfNeeded(() =>
                    {
                        if (this.dataPackagesGrid.SelectedRows.Count > 0)
                        {
                            var row = this.dataPackagesGrid.SelectedRows[0];
                            selected = new DataPackageInfo(
                                null,
                                (string)row.Cells[0].Value,
                                (string)row.Cells[2].Value,
                                null,
                                (string)row.Cells[1].Value,
                                null,
                                DataPackageOnlineAvailability.Available);
                        }
                    });
                return selected;
            }
        }

        public void AdjustDataPackagesView()
        {
            this.InvokeIfNeeded(() => this.dataPackagesGrid.AutoResizeColumns());
        }

        public void CloseView()
        {
            this.InvokeIfNeeded(this.Close);
        }

        public void Add(DataPackageInfo dataPackage)
        {
            // The row is filled before it is added: adding it may select it, and the selection reads its cells.
            this.InvokeIfNeeded(() =>
                {
                    var row = new DataGridViewRow();
                    row.CreateCells(this.dataPackagesGrid, dataPackage.ProductCode, dataPackage.VariantDescription, dataPackage.SoftwareVersion);
                    this.dataPackagesGrid.Rows.Add(row);
                });
        }

        public void Clear()
        {
            this.InvokeIfNeeded(() => this.dataPackagesGrid.Rows.Clear());
        }

        public int GetDataPackageHashCode(DataPackageInfo dataPackage)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", dataPackage.ProductCode, dataPackage.VariantDescription, dataPackage.SoftwareVersion).GetHashCode();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.presenter.HandleFormLoading();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            this.presenter.HandleFormClosing(e);
            base.OnFormClosing(e);
        }

        private void OnDataPackageSelectionChanged(EventArgs e)
        {
            var handler = this.DataPackageSelectionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
