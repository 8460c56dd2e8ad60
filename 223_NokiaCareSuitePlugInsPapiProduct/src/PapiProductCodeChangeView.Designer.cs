using Nokia.CareSuite.UI.Controls.Buttons;

namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange
{
  partial class PapiProductCodeChangeView
  {
    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
      this.plugInOverview = new Nokia.CareSuite.UI.Controls.PlugInOverview();
      this.btnStartProductCodeChange = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
      this._productCodeChangeProperties2 = new Nokia.CareSuite.UI.Controls.ProductCodeChangeProperties();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.dgvInstalledDataPackages = new CareSuiteDataGridView();
      this.ProductCode = new DataGridViewFilteredColumn();
      this.VariantName = new DataGridViewFilteredColumn();
      this.SoftwareVersion = new DataGridViewFilteredColumn();
      this.btnDataPackagesUpdate = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
      this.btnFindOnline = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
      this.ckAutoVariantsUpdate = new Nokia.CareSuite.UI.Controls.CareSuiteCheckBox();
      this._productCodeChangeProperties1 = new Nokia.CareSuite.UI.Controls.ProductCodeChangeProperties();
      this.currentProductCode = new System.Windows.Forms.Label();
      this.currentSoftwareVesion = new System.Windows.Forms.Label();
      this.lblCurrentProductCode = new System.Windows.Forms.Label();
      this.lblCurrentSoftwareVesion = new System.Windows.Forms.Label();
      this.panel1.SuspendLayout();
      this.careSuiteButtonPanel.SuspendLayout();
      this.plugInOverview.SuspendLayout();
      this._productCodeChangeProperties2.ControlsContainer.SuspendLayout();
      this._productCodeChangeProperties2.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize) (this.dgvInstalledDataPackages)).BeginInit();
      this._productCodeChangeProperties1.ControlsContainer.SuspendLayout();
      this._productCodeChangeProperties1.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.AutoScroll = true;
      this.panel1.AutoScrollMinSize = new System.Drawing.Size(640, 0);
      this.panel1.Controls.Add(this._productCodeChangeProperties2);
      this.panel1.Controls.Add(this._productCodeChangeProperties1);
      this.panel1.Controls.Add(this.plugInOverview);
      this.panel1.Size = new System.Drawing.Size(640, 397);
      this.panel1.TabStop = true;
      // 
      // careSuiteButtonPanel
      // 
      this.careSuiteButtonPanel.Controls.Add(this.btnStartProductCodeChange);
      this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 425);
      this.careSuiteButtonPanel.Size = new System.Drawing.Size(640, 55);
      this.careSuiteButtonPanel.TabIndex = 2;
      this.careSuiteButtonPanel.TabStop = true;
      // 
      // plugInOverview
      // 
      this.plugInOverview.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.plugInOverview.AutoSize = true;
      this.plugInOverview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.plugInOverview.BackColor = System.Drawing.Color.Transparent;
      this.plugInOverview.Dock = System.Windows.Forms.DockStyle.Top;
      // 
      // 
      // 
      this.plugInOverview.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.plugInOverview.Header.BackColor = System.Drawing.Color.Transparent;
      this.plugInOverview.Header.Dock = System.Windows.Forms.DockStyle.Top;
      this.plugInOverview.Header.Enabled = true;
      this.plugInOverview.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte) (0)));
      this.plugInOverview.Header.Height = 35;
      this.plugInOverview.Header.Image = null;
      this.plugInOverview.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.plugInOverview.Header.IsExpanded = true;
      this.plugInOverview.Header.LineColor = System.Drawing.Color.Black;
      this.plugInOverview.Header.Location = new System.Drawing.Point(0, 0);
      this.plugInOverview.Header.Margin = new System.Windows.Forms.Padding(0);
      this.plugInOverview.Header.Name = "SectionHeader";
      this.plugInOverview.Header.Size = new System.Drawing.Size(560, 35);
      this.plugInOverview.Header.Style = HeaderSectionStyle.Default;
      this.plugInOverview.Header.TabIndex = 0;
      this.plugInOverview.Header.Text = "Overview";
      this.plugInOverview.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      this.plugInOverview.Header.UseVisualStyleBackColor = true;
      // 
      // 
      // 
      this.plugInOverview.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.plugInOverview.InternalPanel.BackColor = System.Drawing.Color.Transparent;
      this.plugInOverview.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
      this.plugInOverview.InternalPanel.Name = "InternalPanel";
      this.plugInOverview.InternalPanel.Size = new System.Drawing.Size(560, 102);
      this.plugInOverview.IsBusy = false;
      this.plugInOverview.IsExpanded = true;
      this.plugInOverview.Location = new System.Drawing.Point(40, 30);
      this.plugInOverview.Margin = new System.Windows.Forms.Padding(0);
      this.plugInOverview.Name = "plugInOverview";
      this.plugInOverview.NoteText = "NOTE: Device will be refurbished using new software version. Real product code change is not supported. It requires security server connection and relabeling of the device.";
      this.plugInOverview.OverviewText = "To change language package, select new package from the list and press Start. Language package will be changed and the device will be refurbished.";
      this.plugInOverview.SectionStyle = HeaderSectionStyle.Default;
      this.plugInOverview.Size = new System.Drawing.Size(560, 137);
      this.plugInOverview.TabIndex = 0;
      this.plugInOverview.TabStop = false;
      this.plugInOverview.WarningVisible = true;
      // 
      // btnStartProductCodeChange
      // 
      this.btnStartProductCodeChange.BackColor = System.Drawing.Color.Transparent;
      this.btnStartProductCodeChange.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnStartProductCodeChange.Enabled = false;
      this.btnStartProductCodeChange.Font = new System.Drawing.Font("Arial", 9F);
      this.btnStartProductCodeChange.ImageDocked = true;
      this.btnStartProductCodeChange.Location = new System.Drawing.Point(536, 10);
      this.btnStartProductCodeChange.Margin = new System.Windows.Forms.Padding(0);
      this.btnStartProductCodeChange.Name = "btnStartProductCodeChange";
      this.btnStartProductCodeChange.Size = new System.Drawing.Size(94, 35);
      this.btnStartProductCodeChange.TabIndex = 0;
      this.btnStartProductCodeChange.Text = "&Start";
      this.btnStartProductCodeChange.UseVisualStyleBackColor = true;
      this.btnStartProductCodeChange.Click += new System.EventHandler(this.OnStartProductCodeChangeClick);
      // 
      // _productCodeChangeProperties2
      // 
      this._productCodeChangeProperties2.AutoSize = true;
      // 
      // 
      // 
      this._productCodeChangeProperties2.ControlsContainer.AutoSize = true;
      this._productCodeChangeProperties2.ControlsContainer.Controls.Add(this.tableLayoutPanel1);
      this._productCodeChangeProperties2.ControlsContainer.Dock = System.Windows.Forms.DockStyle.Fill;
      this._productCodeChangeProperties2.ControlsContainer.Location = new System.Drawing.Point(0, 31);
      this._productCodeChangeProperties2.ControlsContainer.Name = "ControlsContainer";
      this._productCodeChangeProperties2.ControlsContainer.Size = new System.Drawing.Size(560, 123);
      this._productCodeChangeProperties2.ControlsContainer.TabIndex = 1;
      this._productCodeChangeProperties2.Dock = System.Windows.Forms.DockStyle.Top;
      this._productCodeChangeProperties2.Location = new System.Drawing.Point(40, 263);
      this._productCodeChangeProperties2.Name = "_productCodeChangeProperties2";
      this._productCodeChangeProperties2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 30);
      this._productCodeChangeProperties2.Size = new System.Drawing.Size(560, 184);
      this._productCodeChangeProperties2.TabIndex = 0;
      this._productCodeChangeProperties2.Text = "Select New Properties";
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.AutoSize = true;
      this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanel1.ColumnCount = 3;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel1.Controls.Add(this.dgvInstalledDataPackages, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.btnDataPackagesUpdate, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.btnFindOnline, 2, 1);
      this.tableLayoutPanel1.Controls.Add(this.ckAutoVariantsUpdate, 1, 1);
      this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 2;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.Size = new System.Drawing.Size(560, 123);
      this.tableLayoutPanel1.TabIndex = 4;
      // 
      // dgvInstalledDataPackages
      // 
      this.dgvInstalledDataPackages.AllowUserToAddRows = false;
      this.dgvInstalledDataPackages.AllowUserToDeleteRows = false;
      this.dgvInstalledDataPackages.AllowUserToResizeRows = false;
      this.dgvInstalledDataPackages.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
      this.dgvInstalledDataPackages.BackgroundColor = System.Drawing.Color.White;
      this.dgvInstalledDataPackages.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.dgvInstalledDataPackages.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
      dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte) (0)));
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (189)))), ((int) (((byte) (229)))), ((int) (((byte) (244)))));
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
      dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dgvInstalledDataPackages.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
      this.dgvInstalledDataPackages.ColumnHeadersHeight = 45;
      this.dgvInstalledDataPackages.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dgvInstalledDataPackages.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]
                                                       {
                                                         this.ProductCode,
                                                         this.VariantName,
                                                         this.SoftwareVersion
                                                       });
      this.tableLayoutPanel1.SetColumnSpan(this.dgvInstalledDataPackages, 3);
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
      dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (189)))), ((int) (((byte) (229)))), ((int) (((byte) (244)))));
      dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
      dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dgvInstalledDataPackages.DefaultCellStyle = dataGridViewCellStyle2;
      this.dgvInstalledDataPackages.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgvInstalledDataPackages.Location = new System.Drawing.Point(0, 0);
      this.dgvInstalledDataPackages.Margin = new System.Windows.Forms.Padding(0);
      this.dgvInstalledDataPackages.MultiSelect = false;
      this.dgvInstalledDataPackages.Name = "dgvInstalledDataPackages";
      this.dgvInstalledDataPackages.ReadOnly = true;
      dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
      dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (189)))), ((int) (((byte) (229)))), ((int) (((byte) (244)))));
      dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
      dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvInstalledDataPackages.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
      this.dgvInstalledDataPackages.RowHeadersVisible = false;
      dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
      dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte) (0)));
      dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
      dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (189)))), ((int) (((byte) (229)))), ((int) (((byte) (244)))));
      dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
      this.dgvInstalledDataPackages.RowsDefaultCellStyle = dataGridViewCellStyle4;
      this.dgvInstalledDataPackages.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.dgvInstalledDataPackages.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dgvInstalledDataPackages.Size = new System.Drawing.Size(560, 78);
      this.dgvInstalledDataPackages.TabIndex = 1;
      this.dgvInstalledDataPackages.SelectionChanged += new System.EventHandler(this.OnInstalledDataPackagesSelectionChanged);
      // 
      // ProductCode
      // 
      this.ProductCode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.ProductCode.FilterType = DataGridViewFilteredColumn.Filter.TextBoxLikeFilter;
      this.ProductCode.HeaderText = "Code";
      this.ProductCode.Name = "ProductCode";
      this.ProductCode.ReadOnly = true;
      // 
      // VariantName
      // 
      this.VariantName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.VariantName.FilterType = DataGridViewFilteredColumn.Filter.TextBoxLikeFilter;
      this.VariantName.HeaderText = "Variant Name";
      this.VariantName.Name = "VariantName";
      this.VariantName.ReadOnly = true;
      // 
      // SoftwareVersion
      // 
      this.SoftwareVersion.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.SoftwareVersion.FilterType = DataGridViewFilteredColumn.Filter.TextBoxLikeFilter;
      this.SoftwareVersion.HeaderText = "Version";
      this.SoftwareVersion.Name = "SoftwareVersion";
      this.SoftwareVersion.ReadOnly = true;
      // 
      // btnDataPackagesUpdate
      // 
      this.btnDataPackagesUpdate.AutoSize = true;
      this.btnDataPackagesUpdate.BackColor = System.Drawing.Color.Transparent;
      this.btnDataPackagesUpdate.Font = new System.Drawing.Font("Arial", 9F);
      this.btnDataPackagesUpdate.ImageDocked = true;
      this.btnDataPackagesUpdate.Location = new System.Drawing.Point(0, 88);
      this.btnDataPackagesUpdate.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
      this.btnDataPackagesUpdate.Name = "btnDataPackagesUpdate";
      this.btnDataPackagesUpdate.Size = new System.Drawing.Size(115, 35);
      this.btnDataPackagesUpdate.TabIndex = 2;
      this.btnDataPackagesUpdate.Text = "&Update list";
      this.btnDataPackagesUpdate.UseVisualStyleBackColor = true;
      this.btnDataPackagesUpdate.Click += new System.EventHandler(this.OnButtonVariantsUpdateClick);
      // 
      // btnFindOnline
      // 
      this.btnFindOnline.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnFindOnline.AutoSize = true;
      this.btnFindOnline.BackColor = System.Drawing.Color.Transparent;
      this.btnFindOnline.Font = new System.Drawing.Font("Arial", 9F);
      this.btnFindOnline.ImageDocked = true;
      this.btnFindOnline.Location = new System.Drawing.Point(445, 88);
      this.btnFindOnline.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
      this.btnFindOnline.Name = "btnFindOnline";
      this.btnFindOnline.Size = new System.Drawing.Size(115, 35);
      this.btnFindOnline.TabIndex = 4;
      this.btnFindOnline.Text = "Find online...";
      this.btnFindOnline.UseVisualStyleBackColor = false;
      this.btnFindOnline.Click += new System.EventHandler(this.OnFindOnlineClick);
      // 
      // ckAutoVariantsUpdate
      // 
      this.ckAutoVariantsUpdate.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                                  | System.Windows.Forms.AnchorStyles.Right)));
      this.ckAutoVariantsUpdate.Font = new System.Drawing.Font("Arial", 9F);
      this.ckAutoVariantsUpdate.Location = new System.Drawing.Point(125, 92);
      this.ckAutoVariantsUpdate.Margin = new System.Windows.Forms.Padding(10, 14, 0, 0);
      this.ckAutoVariantsUpdate.Name = "ckAutoVariantsUpdate";
      this.ckAutoVariantsUpdate.Size = new System.Drawing.Size(282, 27);
      this.ckAutoVariantsUpdate.TabIndex = 3;
      this.ckAutoVariantsUpdate.Text = "Update list automatically";
      this.ckAutoVariantsUpdate.UseVisualStyleBackColor = true;
      this.ckAutoVariantsUpdate.CheckedChanged += new System.EventHandler(this.OnAutoVariantsUpdateCheckedChanged);
      // 
      // _productCodeChangeProperties1
      // 
      this._productCodeChangeProperties1.AutoSize = true;
      // 
      // 
      // 
      this._productCodeChangeProperties1.ControlsContainer.AutoSize = true;
      this._productCodeChangeProperties1.ControlsContainer.Controls.Add(this.currentProductCode);
      this._productCodeChangeProperties1.ControlsContainer.Controls.Add(this.currentSoftwareVesion);
      this._productCodeChangeProperties1.ControlsContainer.Controls.Add(this.lblCurrentProductCode);
      this._productCodeChangeProperties1.ControlsContainer.Controls.Add(this.lblCurrentSoftwareVesion);
      this._productCodeChangeProperties1.ControlsContainer.Dock = System.Windows.Forms.DockStyle.Fill;
      this._productCodeChangeProperties1.ControlsContainer.ForeColor = System.Drawing.SystemColors.ControlText;
      this._productCodeChangeProperties1.ControlsContainer.Location = new System.Drawing.Point(0, 31);
      this._productCodeChangeProperties1.ControlsContainer.Name = "ControlsContainer";
      this._productCodeChangeProperties1.ControlsContainer.Size = new System.Drawing.Size(560, 35);
      this._productCodeChangeProperties1.ControlsContainer.TabIndex = 1;
      this._productCodeChangeProperties1.Dock = System.Windows.Forms.DockStyle.Top;
      this._productCodeChangeProperties1.Location = new System.Drawing.Point(40, 167);
      this._productCodeChangeProperties1.Name = "_productCodeChangeProperties1";
      this._productCodeChangeProperties1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 30);
      this._productCodeChangeProperties1.Size = new System.Drawing.Size(560, 96);
      this._productCodeChangeProperties1.TabIndex = 0;
      this._productCodeChangeProperties1.TabStop = false;
      this._productCodeChangeProperties1.Text = "Current Properties";
      // 
      // currentProductCode
      // 
      this.currentProductCode.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                                | System.Windows.Forms.AnchorStyles.Right)));
      this.currentProductCode.Font = new System.Drawing.Font("Arial", 9F);
      this.currentProductCode.Location = new System.Drawing.Point(112, 20);
      this.currentProductCode.Name = "currentProductCode";
      this.currentProductCode.Size = new System.Drawing.Size(448, 15);
      this.currentProductCode.TabIndex = 5;
      this.currentProductCode.Text = "N/A";
      // 
      // currentSoftwareVesion
      // 
      this.currentSoftwareVesion.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                                   | System.Windows.Forms.AnchorStyles.Right)));
      this.currentSoftwareVesion.Font = new System.Drawing.Font("Arial", 9F);
      this.currentSoftwareVesion.Location = new System.Drawing.Point(112, 0);
      this.currentSoftwareVesion.Name = "currentSoftwareVesion";
      this.currentSoftwareVesion.Size = new System.Drawing.Size(448, 15);
      this.currentSoftwareVesion.TabIndex = 4;
      this.currentSoftwareVesion.Text = "N/A";
      // 
      // lblCurrentProductCode
      // 
      this.lblCurrentProductCode.Font = new System.Drawing.Font("Arial", 9F);
      this.lblCurrentProductCode.Location = new System.Drawing.Point(0, 20);
      this.lblCurrentProductCode.Name = "lblCurrentProductCode";
      this.lblCurrentProductCode.Size = new System.Drawing.Size(102, 15);
      this.lblCurrentProductCode.TabIndex = 2;
      this.lblCurrentProductCode.Text = "Product Code:";
      // 
      // lblCurrentSoftwareVesion
      // 
      this.lblCurrentSoftwareVesion.AutoSize = true;
      this.lblCurrentSoftwareVesion.Font = new System.Drawing.Font("Arial", 9F);
      this.lblCurrentSoftwareVesion.Location = new System.Drawing.Point(0, 0);
      this.lblCurrentSoftwareVesion.Name = "lblCurrentSoftwareVesion";
      this.lblCurrentSoftwareVesion.Size = new System.Drawing.Size(102, 15);
      this.lblCurrentSoftwareVesion.TabIndex = 0;
      this.lblCurrentSoftwareVesion.Text = "Software Version:";
      // 
      // PapiProductCodeChangeView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoScroll = true;
      this.Name = "PapiProductCodeChangeView";
      this.PlugInName = "Product Code Change";
      this.Size = new System.Drawing.Size(640, 480);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.careSuiteButtonPanel.ResumeLayout(false);
      this.plugInOverview.ResumeLayout(false);
      this.plugInOverview.PerformLayout();
      this._productCodeChangeProperties2.ControlsContainer.ResumeLayout(false);
      this._productCodeChangeProperties2.ControlsContainer.PerformLayout();
      this._productCodeChangeProperties2.ResumeLayout(false);
      this._productCodeChangeProperties2.PerformLayout();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize) (this.dgvInstalledDataPackages)).EndInit();
      this._productCodeChangeProperties1.ControlsContainer.ResumeLayout(false);
      this._productCodeChangeProperties1.ControlsContainer.PerformLayout();
      this._productCodeChangeProperties1.ResumeLayout(false);
      this._productCodeChangeProperties1.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion

    private Nokia.CareSuite.UI.Controls.PlugInOverview plugInOverview;
    private Nokia.CareSuite.UI.Controls.ProductCodeChangeProperties _productCodeChangeProperties1;
    private System.Windows.Forms.Label lblCurrentSoftwareVesion;
    private System.Windows.Forms.Label lblCurrentProductCode;
    private System.Windows.Forms.Label currentSoftwareVesion;
    private System.Windows.Forms.Label currentProductCode;
    private Nokia.CareSuite.UI.Controls.CareSuiteButton btnStartProductCodeChange;
    private Nokia.CareSuite.UI.Controls.ProductCodeChangeProperties _productCodeChangeProperties2;
    private CareSuiteDataGridView dgvInstalledDataPackages;
    private Nokia.CareSuite.UI.Controls.CareSuiteButton btnDataPackagesUpdate;
    private Nokia.CareSuite.UI.Controls.CareSuiteCheckBox ckAutoVariantsUpdate;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private Nokia.CareSuite.UI.Controls.CareSuiteButton btnFindOnline;
    private DataGridViewFilteredColumn ProductCode;
    private DataGridViewFilteredColumn VariantName;
    private DataGridViewFilteredColumn SoftwareVersion;
  }
}
