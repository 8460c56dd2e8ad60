namespace Nokia.CareSuite.PlugIns.PelravikRecovery.OnlineDataPackagesDialog
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Nokia.CareSuite.PlugIns.PelravikRecovery.Controls;
    using Nokia.CareSuite.UI.Controls.WarningDialog;

    /// <summary>
    /// Online data package dialog
    /// </summary>
    internal partial class OnlineDataPackagesDialogView : Nokia.CareSuite.UI.Controls.Dialogs.WorkerDialog, IOnlineDataPackagesDialogView
    {
        #region Fields

        /// <summary>
        /// Data package list instance
        /// </summary>
        private IDataPackageList dataPackages;
        #endregion
        
        #region Events
        /// <summary>
        /// Selected data package changed
        /// </summary>
        public event EventHandler<EventArgs> DataPackageSelectionChanged;
        #endregion

        #region Constructors
        
        /// <summary>
        /// Creates a new instance of <see cref="OnlineDataPackagesDialogView"/>
        /// </summary>
        /// <param name="recoveryModel">Online operation data provider</param>
        public OnlineDataPackagesDialogView(IPelravikRecoveryOnlineDialogProvider recoveryModel)
        {
            this.InitializeComponent();

            this.dgvDataPackages.MinimumSize = new Size(
                            0,
                            this.dgvDataPackages.ColumnHeadersHeight +
                            7 * this.dgvDataPackages.RowTemplate.Height);
            this.dgvDataPackages.MaximumSize = new Size(
                            0,
                            this.dgvDataPackages.ColumnHeadersHeight +
                            7 * this.dgvDataPackages.RowTemplate.Height); 

            this.Presenter = new OnlineDataPackagesDialogPresenter(
                this,
                new OnlineDataPackagesDialogModel(recoveryModel));
        }
        #endregion
        
        #region Properties
        /// <summary>
        /// Dialog presenter
        /// </summary>
        public OnlineDataPackagesDialogPresenter Presenter { get; set; }

        /// <summary>
        /// List of data packages, which can be accessed only in GUI thread
        /// </summary>
        public IDataPackageList DataPackages
        {
            get
            {
                this.InvokeIfNeeded(
                    delegate
                    {
                        if (this.dataPackages == null)
                        {
                            this.dataPackages = new DataPackageList(this.dgvDataPackages);
                        }
                    });

                return this.dataPackages;
            }
        }

        /// <summary>
        /// Gets or sets whether Download button is enabled, which can be accessed only in GUI thread
        /// </summary>
        public bool DownloadEnabled
        {
            set
            {
                this.InvokeIfNeeded(delegate { this.btnDownload.Enabled = value; });
            }
        }
        
        /// <summary>
        /// Gets or sets whether progress indicator should be visible, which can be accessed only in GUI thread
        /// </summary>
        public bool ShowLoadingProgress
        {
            set
            {
                this.InvokeIfNeeded(delegate { this.loadingProgress.Visible = value; });
            }
        }
        #endregion

        #region Methods        
        /// <summary>
        /// Adjust the size of installed data packages view
        /// </summary>
        public void AdjustInstalledDataPackagesView()
        {
            this.InvokeIfNeeded(
                delegate
                    {
                        int preferredWidthColumn1 = this.dgvDataPackages.Columns[this.ProductCode.Name].GetPreferredWidth(DataGridViewAutoSizeColumnMode.AllCells, true);
                        this.dgvDataPackages.Columns[this.ProductCode.Name].MinimumWidth = preferredWidthColumn1;
                        this.dgvDataPackages.Columns[this.ProductCode.Name].Width = preferredWidthColumn1;

                        int preferredWidthColumn2 = this.dgvDataPackages.Columns[this.VariantName.Name].GetPreferredWidth(DataGridViewAutoSizeColumnMode.AllCells, true);
                        this.dgvDataPackages.Columns[this.VariantName.Name].MinimumWidth = preferredWidthColumn2;
                        this.dgvDataPackages.Columns[this.VariantName.Name].Width = preferredWidthColumn2;

                        int preferredWidthColumn3 = this.dgvDataPackages.Columns[this.SoftwareVersion.Name].GetPreferredWidth(DataGridViewAutoSizeColumnMode.AllCells, true);
                        this.dgvDataPackages.Columns[this.SoftwareVersion.Name].MinimumWidth = preferredWidthColumn3;
                        this.dgvDataPackages.Columns[this.SoftwareVersion.Name].Width = preferredWidthColumn3;
                    });
        }

        /// <summary>
        /// Displays a warning dialog for showing an exception
        /// </summary>
        /// <param name="ex">exception</param>
        public void ShowError(Exception ex)
        {
            if (!this.IsHandleCreated)
            {
                return;
            }

            this.InvokeIfNeeded(
                delegate
                {
                    using (WarningDialog warningDialog = new WarningDialog(ex.Message, MessageBoxButtons.OK))
                    {
                        warningDialog.ShowDialog(this);
                    }
                });
        }

        /// <summary>
        /// Called when download data packages selection changing
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnDataPackagesSelectionChanged(object sender, EventArgs e)
        {
            this.DataPackageSelectionChanged?.Invoke(this, e);
        }
        
        /// <summary>
        /// Called when Download button pressing
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnDownloadClick(object sender, EventArgs e)
        {
            this.Presenter.HandleDownloadClick();
        }

        /// <summary>
        /// Called when filter text changed
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnFilterTextChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in this.dgvDataPackages.Rows)
            {
                bool descriptionFilter = row.Cells[this.ProductCode.Name].Value.ToString().IndexOf(this.ProductCode.FilterControl.Text, StringComparison.OrdinalIgnoreCase) >= 0;
                bool variantFilter = row.Cells[this.VariantName.Name].Value.ToString().IndexOf(this.VariantName.FilterControl.Text, StringComparison.OrdinalIgnoreCase) >= 0;
                bool versionFilter =
                    row.Cells[this.SoftwareVersion.Name].Value.ToString().IndexOf(
                        this.SoftwareVersion.FilterControl.Text,
                        StringComparison.OrdinalIgnoreCase) >= 0;
                if (descriptionFilter && variantFilter && versionFilter)
                {
                    row.Visible = true;
                }
                else
                {
                    row.Visible = false;
                }
            }
        }

        /// <summary>
        /// Called when dialog closing
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">event args</param>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            this.ProductCode.FilterControl.TextChanged -= this.OnFilterTextChanged;
            this.VariantName.FilterControl.TextChanged -= this.OnFilterTextChanged;
            this.SoftwareVersion.FilterControl.TextChanged -= this.OnFilterTextChanged;
            this.Presenter.HandleFormClosing(e);
        }

        /// <summary>
        /// Called when dialog opening
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void OnFormLoading(object sender, EventArgs e)
        {
            this.ProductCode.FilterControl.TextChanged += this.OnFilterTextChanged;
            this.VariantName.FilterControl.TextChanged += this.OnFilterTextChanged;
            this.SoftwareVersion.FilterControl.TextChanged += this.OnFilterTextChanged;
            this.Presenter.HandleFormLoading();
        }
        
        #endregion
    }
}
