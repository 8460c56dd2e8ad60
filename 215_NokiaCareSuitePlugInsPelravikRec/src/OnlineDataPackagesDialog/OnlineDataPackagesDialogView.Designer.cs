namespace Nokia.CareSuite.PlugIns.PelravikRecovery.OnlineDataPackagesDialog
{
    using Nokia.CareSuite.PlugIns.PelravikRecovery.Controls;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.CareSuite.UI.Controls.Buttons;
    using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls;

    /// <summary>
    /// Online data package dialog
    /// </summary>
    internal partial class OnlineDataPackagesDialogView
    {
        #region Fields

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Grid view for data packages
        /// </summary>
        private CareSuiteDataGridView dgvDataPackages;

        /// <summary>
        /// Download button
        /// </summary>
        private CareSuiteButton btnDownload;

        /// <summary>
        /// Panel container
        /// </summary>
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// Product code column
        /// </summary>
        private DataGridViewFilteredColumn ProductCode;

        /// <summary>
        /// Variant name column
        /// </summary>
        private DataGridViewFilteredColumn VariantName;

        /// <summary>
        /// Software Version column
        /// </summary>
        private DataGridViewFilteredColumn SoftwareVersion;

        /// <summary>
        /// Dialog buttons
        /// </summary>
        private Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel careSuiteButtonPanel1;
        
        /// <summary>
        /// Loading progress indicator
        /// </summary>
        private LoadingProgress loadingProgress;
        #endregion

        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OnlineDataPackagesDialogView));
            this.careSuiteButtonPanel1 = new Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel();
            this.loadingProgress = new Nokia.CareSuite.PlugIns.PelravikRecovery.Controls.LoadingProgress();
            this.btnDownload = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dgvDataPackages = new Nokia.CareSuite.UI.Controls.Buttons.CareSuiteDataGridView();
            this.ProductCode = new Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls.DataGridViewFilteredColumn();
            this.VariantName = new Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls.DataGridViewFilteredColumn();
            this.SoftwareVersion = new Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls.DataGridViewFilteredColumn();
            this.careSuiteButtonPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataPackages)).BeginInit();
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
            this.btnDownload.ImageDocked = true;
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
            this.dgvDataPackages.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvDataPackages.BackgroundColor = System.Drawing.Color.White;
            this.dgvDataPackages.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDataPackages.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(229)))), ((int)(((byte)(244)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDataPackages.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDataPackages.ColumnHeadersHeight = 45;
            this.dgvDataPackages.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvDataPackages.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ProductCode,
            this.VariantName,
            this.SoftwareVersion});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(229)))), ((int)(((byte)(244)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDataPackages.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDataPackages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDataPackages.Location = new System.Drawing.Point(0, 0);
            this.dgvDataPackages.Margin = new System.Windows.Forms.Padding(0);
            this.dgvDataPackages.MaximumSize = new System.Drawing.Size(0, 199);
            this.dgvDataPackages.MultiSelect = false;
            this.dgvDataPackages.Name = "dgvDataPackages";
            this.dgvDataPackages.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(229)))), ((int)(((byte)(244)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDataPackages.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDataPackages.RowHeadersVisible = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(229)))), ((int)(((byte)(244)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvDataPackages.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvDataPackages.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDataPackages.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDataPackages.Size = new System.Drawing.Size(634, 199);
            this.dgvDataPackages.TabIndex = 1;
            this.dgvDataPackages.SelectionChanged += new System.EventHandler(this.OnDataPackagesSelectionChanged);
            // 
            // ProductCode
            // 
            this.ProductCode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ProductCode.FilterType = Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls.DataGridViewFilteredColumn.Filter.TextBoxLikeFilter;
            this.ProductCode.HeaderText = "Code";
            this.ProductCode.Name = "ProductCode";
            this.ProductCode.ReadOnly = true;
            // 
            // VariantName
            // 
            this.VariantName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.VariantName.FilterType = Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls.DataGridViewFilteredColumn.Filter.TextBoxLikeFilter;
            this.VariantName.HeaderText = "Variant Name";
            this.VariantName.Name = "VariantName";
            this.VariantName.ReadOnly = true;
            // 
            // SoftwareVersion
            // 
            this.SoftwareVersion.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.SoftwareVersion.FilterType = Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls.DataGridViewFilteredColumn.Filter.TextBoxLikeFilter;
            this.SoftwareVersion.HeaderText = "Version";
            this.SoftwareVersion.Name = "SoftwareVersion";
            this.SoftwareVersion.ReadOnly = true;
            // 
            // OnlineDataPackagesDialogView
            // 
            this.AcceptButton = this.btnDownload;
            this.AllowClose = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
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
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataPackages)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
