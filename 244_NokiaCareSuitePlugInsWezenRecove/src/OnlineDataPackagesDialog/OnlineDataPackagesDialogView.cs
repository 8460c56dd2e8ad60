/*
 * Windows Forms dialog that lists data packages in a grid with three filterable columns and a
 * Download button, and acts as the passive view for the presenter it creates in its constructor.
 * Form load wires the filter boxes and lets the presenter start fetching. Form close unwires them
 * and lets the presenter cancel. Members the presenter calls go through InvokeIfNeeded, so they
 * can be used from callbacks that run off the UI thread. Filtering hides any row whose cells do
 * not contain every column's filter text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.UI.Controls.Dialogs;
using Nokia.CareSuite.UI.Controls.WarningDialog;

namespace Nokia.CareSuite.PlugIns.WezenRecovery.OnlineDataPackagesDialog
{
    using EventArgs = System.EventArgs;

    internal class OnlineDataPackagesDialogView : WorkerDialog, IOnlineDataPackagesDialogView
    {
        /// <summary>
        /// Created lazily, at most once, by the DataPackages getter, and wraps the grid.
        /// </summary>
        private IDataPackageList dataPackages;
        private System.ComponentModel.IContainer components;
        private Nokia.CareSuite.UI.Controls.Buttons.CareSuiteDataGridView dgvDataPackages;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton btnDownload;
        private System.Windows.Forms.Panel panel1;
        private Nokia.CareSuite.PlugIns.WezenRecovery.Controls.DataGridViewFilteredColumn ProductCode;
        private Nokia.CareSuite.PlugIns.WezenRecovery.Controls.DataGridViewFilteredColumn VariantName;
        private Nokia.CareSuite.PlugIns.WezenRecovery.Controls.DataGridViewFilteredColumn SoftwareVersion;
        private Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel careSuiteButtonPanel1;
        private Nokia.CareSuite.PlugIns.WezenRecovery.Controls.LoadingProgress loadingProgress;

        public OnlineDataPackagesDialogView(IWezenRecoveryOnlineDialogProvider recoveryModel)
        {
            InitializeComponent();

            // Hack. Show 7 rows
            this.dgvDataPackages.MinimumSize = new Size(0, this.dgvDataPackages.ColumnHeadersHeight + 7 * this.dgvDataPackages.RowTemplate.Height);
            // With the 45-pixel header and a 22-pixel row, minimum and maximum both become 45 + 7
            // × 22 = 199, which pins the grid height.
            this.dgvDataPackages.MaximumSize = new Size(0, this.dgvDataPackages.ColumnHeadersHeight + 7 * this.dgvDataPackages.RowTemplate.Height);

            // Create presenter
            var model = new OnlineDataPackagesDialogModel(recoveryModel);
            // The presenter is created after InitializeComponent, so every control exists before
            // its handlers can run. It receives this view and a model built from the provider.
            this.Presenter = new OnlineDataPackagesDialogPresenter(this, model);
        }


        /// <summary>
        /// Fired when the selected data package changes in the view list.
        /// </summary>
        public event EventHandler<EventArgs> DataPackageSelectionChanged;


        public OnlineDataPackagesDialogPresenter Presenter { get; set; }

        public IDataPackageList DataPackages
        {
            get
            {
                // The wrapper is created on the UI thread, so the grid is only touched there.
                this.InvokeIfNeeded(() =>
                {
                    if (this.dataPackages == null)
                    {
                        this.dataPackages = new DataPackageList(this.dgvDataPackages);
                    }
                });

                return this.dataPackages;
            }
        }

        public bool DownloadEnabled
        {
            set { this.InvokeIfNeeded(() => this.btnDownload.Enabled = value); }
        }

        public bool ShowLoadingProgress
        {
            set
            {
                this.InvokeIfNeeded(() =>this.loadingProgress.Visible = value);
            }
        }

        /// <summary>
        /// Sizes each of the three columns to the preferred width of all its cells and makes that
        /// width the minimum too, so Fill columns cannot shrink below their content. The presenter
        /// calls it after the rows are added.
        /// </summary>
        public void AdjustInstalledDataPackagesView()
        {
            this.InvokeIfNeeded(() =>
            {
                var columnWidth = this.dgvDataPackages.Columns[this.ProductCode.Name].GetPreferredWidth(
                DataGridViewAutoSizeColumnMode.AllCells, true);
                this.dgvDataPackages.Columns[this.ProductCode.Name].MinimumWidth = columnWidth;
                this.dgvDataPackages.Columns[this.ProductCode.Name].Width = columnWidth;

                columnWidth = this.dgvDataPackages.Columns[this.VariantName.Name].GetPreferredWidth(
                    DataGridViewAutoSizeColumnMode.AllCells, true);
                this.dgvDataPackages.Columns[this.VariantName.Name].MinimumWidth = columnWidth;
                this.dgvDataPackages.Columns[this.VariantName.Name].Width = columnWidth;

                columnWidth = this.dgvDataPackages.Columns[this.SoftwareVersion.Name].GetPreferredWidth(
                    DataGridViewAutoSizeColumnMode.AllCells, true);
                this.dgvDataPackages.Columns[this.SoftwareVersion.Name].MinimumWidth = columnWidth;
                this.dgvDataPackages.Columns[this.SoftwareVersion.Name].Width = columnWidth;
            });
        }

        public void ShowError(Exception ex)
        {
            // Without a window handle there is no form to own the warning dialog, so the error is
            // dropped.
            if (!IsHandleCreated)
            {
                // Handle may not be created if the closing is in progress. See M43F-12003.
                return;
            }

            this.InvokeIfNeeded(() =>
            {
                // The warning is modal to this form and is disposed once it is closed.
                using (var wd = new WarningDialog(ex.Message, MessageBoxButtons.OK))
                {
                    wd.ShowDialog(this);
                }
            });
        }

        /// <summary>
        /// Called when the data package selection changes in the view list.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnDataPackagesSelectionChanged(object sender, EventArgs e)
        {
            // The delegate is copied before the null check, so an unsubscribe between the check
            // and the call cannot leave it null.
            var eh = this.DataPackageSelectionChanged;
            if (eh != null)
            {
                eh(this, e);
            }
        }

        private void OnDownloadClick(object sender, EventArgs e)
        {
            this.Presenter.HandleDownloadClick();
        }

        /// <summary>
        /// A row stays visible only if each column's value contains that column's filter text,
        /// ignoring case. An empty filter matches any value: filters "", "rm", "" show a row with
        /// variant "RM-123" whatever its code and version.
        /// </summary>
        private void OnFilterTextChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow r in dgvDataPackages.Rows)
            {
                var value = r.Cells[ProductCode.Name].Value.ToString();
                var visible = value.IndexOf(this.ProductCode.FilterControl.Text, StringComparison.OrdinalIgnoreCase) >= 0;
                value = r.Cells[VariantName.Name].Value.ToString();
                visible = visible && value.IndexOf(this.VariantName.FilterControl.Text, StringComparison.OrdinalIgnoreCase) >= 0;
                value = r.Cells[SoftwareVersion.Name].Value.ToString();
                visible = visible && value.IndexOf(this.SoftwareVersion.FilterControl.Text, StringComparison.OrdinalIgnoreCase) >= 0;

                if (visible)
                {
                    r.Visible = true;
                }
                else
                {
                    r.Visible = false;
                }
            }
        }

        /// <summary>
        /// Undoes the subscriptions made in OnFormLoading, then lets the presenter unhook the
        /// selection event and cancel pending updates.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
          this.ProductCode.FilterControl.TextChanged -= OnFilterTextChanged;
          this.VariantName.FilterControl.TextChanged -= OnFilterTextChanged;
          this.SoftwareVersion.FilterControl.TextChanged -= OnFilterTextChanged;
          this.Presenter.HandleFormClosing(e);
        }

        /// <summary>
        /// The filter boxes are wired on load, and then the presenter starts fetching packages.
        /// </summary>
        private void OnFormLoading(object sender, EventArgs e)
        {
            this.ProductCode.FilterControl.TextChanged += OnFilterTextChanged;
            this.VariantName.FilterControl.TextChanged += OnFilterTextChanged;
            this.SoftwareVersion.FilterControl.TextChanged += OnFilterTextChanged;
            this.Presenter.HandleFormLoading();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OnlineDataPackagesDialogView));
            this.careSuiteButtonPanel1 = new Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel();
            this.loadingProgress = new Nokia.CareSuite.PlugIns.WezenRecovery.Controls.LoadingProgress();
            this.btnDownload = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dgvDataPackages = new Nokia.CareSuite.UI.Controls.Buttons.CareSuiteDataGridView();
            this.ProductCode = new Nokia.CareSuite.PlugIns.WezenRecovery.Controls.DataGridViewFilteredColumn();
            this.VariantName = new Nokia.CareSuite.PlugIns.WezenRecovery.Controls.DataGridViewFilteredColumn();
            this.SoftwareVersion = new Nokia.CareSuite.PlugIns.WezenRecovery.Controls.DataGridViewFilteredColumn();
            this.careSuiteButtonPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.dgvDataPackages).BeginInit();
            this.SuspendLayout();
            // 
            // careSuiteButtonPanel1
            // 
            this.careSuiteButtonPanel1.Controls.Add(this.loadingProgress);
            this.careSuiteButtonPanel1.Controls.Add(this.btnDownload);
            this.careSuiteButtonPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.careSuiteButtonPanel1.Location = new System.Drawing.Point(0, 207);
            this.careSuiteButtonPanel1.Name = "careSuiteButtonPanel1";
            this.careSuiteButtonPanel1.Padding = new System.Windows.Forms.Padding(10);
            this.careSuiteButtonPanel1.Size = new System.Drawing.Size(634, 55);
            this.careSuiteButtonPanel1.TabIndex = 5;
            // 
            // loadingProgress
            // 
            this.loadingProgress.AutoSize = true;
            this.loadingProgress.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.loadingProgress.BackColor = System.Drawing.Color.Transparent;
            this.loadingProgress.Location = new System.Drawing.Point(9, 16);
            this.loadingProgress.Margin = new System.Windows.Forms.Padding(0);
            this.loadingProgress.Name = "loadingProgress";
            this.loadingProgress.Size = new System.Drawing.Size(141, 22);
            this.loadingProgress.TabIndex = 5;
            // 
            // btnDownload
            // 
            this.btnDownload.AutoSize = true;
            this.btnDownload.BackColor = System.Drawing.Color.Transparent;
            this.btnDownload.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnDownload.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDownload.Enabled = false;
            this.btnDownload.Font = new System.Drawing.Font("Arial", 9F);
            this.btnDownload.Location = new System.Drawing.Point(509, 10);
            this.btnDownload.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(115, 35);
            this.btnDownload.TabIndex = 4;
            this.btnDownload.Text = "Download";
            this.btnDownload.UseVisualStyleBackColor = false;
            this.btnDownload.Click += new System.EventHandler(this.OnDownloadClick);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.dgvDataPackages);
            this.panel1.Controls.Add(this.careSuiteButtonPanel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(634, 262);
            this.panel1.TabIndex = 6;
            // 
            // dgvDataPackages
            // 
            this.dgvDataPackages.AllowUserToAddRows = false;
            this.dgvDataPackages.AllowUserToDeleteRows = false;
            this.dgvDataPackages.AllowUserToResizeRows = false;
            this.dgvDataPackages.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvDataPackages.BackgroundColor = System.Drawing.Color.White;
            this.dgvDataPackages.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDataPackages.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(189, 229, 244);
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.dgvDataPackages.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDataPackages.ColumnHeadersHeight = 45;
            this.dgvDataPackages.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvDataPackages.Columns.AddRange(new DataGridViewColumn[] {
            this.ProductCode,
            this.VariantName,
            this.SoftwareVersion});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(189, 229, 244);
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dgvDataPackages.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDataPackages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDataPackages.Location = new System.Drawing.Point(0, 0);
            this.dgvDataPackages.Margin = new System.Windows.Forms.Padding(0);
            this.dgvDataPackages.MaximumSize = new System.Drawing.Size(0, 199);
            this.dgvDataPackages.MultiSelect = false;
            this.dgvDataPackages.Name = "dgvDataPackages";
            this.dgvDataPackages.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(189, 229, 244);
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dgvDataPackages.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDataPackages.RowHeadersVisible = false;
            dataGridViewCellStyle4.BackColor = Color.White;
            dataGridViewCellStyle4.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = Color.FromArgb(189, 229, 244);
            dataGridViewCellStyle4.SelectionForeColor = Color.Black;
            this.dgvDataPackages.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvDataPackages.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dgvDataPackages.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvDataPackages.Size = new System.Drawing.Size(634, 199);
            this.dgvDataPackages.TabIndex = 1;
            this.dgvDataPackages.SelectionChanged += new EventHandler(OnDataPackagesSelectionChanged);
            // 
            // ProductCode
            // 
            this.ProductCode.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ProductCode.FilterType = Nokia.CareSuite.PlugIns.WezenRecovery.Controls.DataGridViewFilteredColumn.Filter.TextBoxLikeFilter;
            this.ProductCode.HeaderText = "Code";
            this.ProductCode.Name = "ProductCode";
            this.ProductCode.ReadOnly = true;
            // 
            // VariantName
            // 
            this.VariantName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.VariantName.FilterType = Nokia.CareSuite.PlugIns.WezenRecovery.Controls.DataGridViewFilteredColumn.Filter.TextBoxLikeFilter;
            this.VariantName.HeaderText = "Variant Name";
            this.VariantName.Name = "VariantName";
            this.VariantName.ReadOnly = true;
            // 
            // SoftwareVersion
            // 
            this.SoftwareVersion.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.SoftwareVersion.FilterType = Nokia.CareSuite.PlugIns.WezenRecovery.Controls.DataGridViewFilteredColumn.Filter.TextBoxLikeFilter;
            this.SoftwareVersion.HeaderText = "Version";
            this.SoftwareVersion.Name = "SoftwareVersion";
            this.SoftwareVersion.ReadOnly = true;
            // 
            // OnlineDataPackagesDialogView
            // 
            this.AcceptButton = this.btnDownload;
            this.AllowClose = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ClientSize = new System.Drawing.Size(634, 262);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "OnlineDataPackagesDialogView";
            this.ShowCloseButton = true;
            this.Text = "Online variant list";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.OnFormLoading);
            this.careSuiteButtonPanel1.ResumeLayout(false);
            this.careSuiteButtonPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.dgvDataPackages).EndInit();
            this.ResumeLayout(false);

        }

    }
}
