using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.PlugIns.WezenRecovery.Properties;
using Nokia.CareSuite.UI.Controls.Plugin;
using Nokia.CareSuite.PlugIns.WezenRecovery.Controls;
using Nokia.CareSuite.UI.Controls.Buttons;

namespace Nokia.CareSuite.PlugIns.WezenRecovery
{
    partial class WezenRecoveryView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.plugInOverview1 = new PlugInOverview();
            this.pluginProperties1 = new Nokia.CareSuite.UI.Controls.PluginProperties();
            this.packagesDataGridView = new CareSuiteDataGridView();
            this.ProductCode = new DataGridViewFilteredColumn();
            this.VariantName = new DataGridViewFilteredColumn();
            this.Version = new DataGridViewFilteredColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.startButton = new CareSuiteButton();
            this.updateButton = new CareSuiteButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.findOnlineButton = new CareSuiteButton();
            this.autoCheckBox = new CareSuiteCheckBox();
            this.usbDeadCheckBox = new CareSuiteCheckBox();
            this.panel1.SuspendLayout();
            this.careSuiteButtonPanel.SuspendLayout();
            this.plugInOverview1.SuspendLayout();
            this.pluginProperties1.ControlsContainer.SuspendLayout();
            this.pluginProperties1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.packagesDataGridView)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Controls.Add(this.pluginProperties1);
            this.panel1.Controls.Add(this.plugInOverview1);
            this.panel1.Size = new System.Drawing.Size(640, 397);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add(this.usbDeadCheckBox);
            this.careSuiteButtonPanel.Controls.Add(this.autoCheckBox);
            this.careSuiteButtonPanel.Controls.Add(this.startButton);
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 425);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(640, 55);
            // 
            // plugInOverview1
            // 
            this.plugInOverview1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.plugInOverview1.AutoScroll = true;
            this.plugInOverview1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // plugInOverview1.Header
            // 
            this.plugInOverview1.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.Header.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview1.Header.Enabled = true;
            this.plugInOverview1.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.plugInOverview1.Header.Height = 35;
            this.plugInOverview1.Header.Image = null;
            this.plugInOverview1.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.plugInOverview1.Header.IsExpanded = true;
            this.plugInOverview1.Header.LineColor = System.Drawing.Color.Black;
            this.plugInOverview1.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview1.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Header.Name = "SectionHeader";
            this.plugInOverview1.Header.Size = new System.Drawing.Size(560, 35);
            this.plugInOverview1.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Simple;
            this.plugInOverview1.Header.TabIndex = 0;
            this.plugInOverview1.Header.Text = "Overview";
            this.plugInOverview1.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.plugInOverview1.Header.UseVisualStyleBackColor = true;
            // 
            // plugInOverview1.InternalPanel
            // 
            this.plugInOverview1.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.InternalPanel.Name = "InternalPanel";
            this.plugInOverview1.InternalPanel.Size = new System.Drawing.Size(560, 97);
            this.plugInOverview1.IsBusy = false;
            this.plugInOverview1.IsExpanded = true;
            this.plugInOverview1.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview1.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Name = "plugInOverview1";
            this.plugInOverview1.NoteText = "NOTE: Please disconnect all other devices. Select \"No Connection\" for USB dead phone flashing.";
            this.plugInOverview1.OverviewText = "Recover phone using type designator given by \"Open Product\".";
            this.plugInOverview1.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Simple;
            this.plugInOverview1.Size = new System.Drawing.Size(560, 132);
            this.plugInOverview1.TabIndex = 1;
            this.plugInOverview1.WarningVisible = true;
            // 
            // pluginProperties1
            // 
            this.pluginProperties1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.pluginProperties1.AutoSize = true;
            // 
            // pluginProperties1.ControlsContainer
            // 
            this.pluginProperties1.ControlsContainer.AutoSize = true;
            this.pluginProperties1.ControlsContainer.Controls.Add(this.packagesDataGridView);
            this.pluginProperties1.ControlsContainer.Controls.Add(this.label1);
            this.pluginProperties1.ControlsContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pluginProperties1.ControlsContainer.Location = new System.Drawing.Point(0, 31);
            this.pluginProperties1.ControlsContainer.Name = "ControlsContainer";
            this.pluginProperties1.ControlsContainer.Size = new System.Drawing.Size(560, 77);
            this.pluginProperties1.ControlsContainer.TabIndex = 1;
            this.pluginProperties1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pluginProperties1.Location = new System.Drawing.Point(40, 162);
            this.pluginProperties1.Name = "pluginProperties1";
            this.pluginProperties1.Size = new System.Drawing.Size(560, 108);
            this.pluginProperties1.TabIndex = 2;
            // 
            // packagesDataGridView
            // 
            this.packagesDataGridView.AllowUserToAddRows = false;
            this.packagesDataGridView.AllowUserToDeleteRows = false;
            this.packagesDataGridView.AllowUserToResizeRows = false;
            this.packagesDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.packagesDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.packagesDataGridView.BackgroundColor = System.Drawing.Color.White;
            this.packagesDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.packagesDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.packagesDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.packagesDataGridView.ColumnHeadersHeight = 45;
            this.packagesDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.packagesDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ProductCode,
            this.VariantName,
            this.Version});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.packagesDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.packagesDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.packagesDataGridView.Location = new System.Drawing.Point(0, 0);
            this.packagesDataGridView.Margin = new System.Windows.Forms.Padding(0);
            this.packagesDataGridView.MaximumSize = new System.Drawing.Size(0, 199);
            this.packagesDataGridView.MinimumSize = new System.Drawing.Size(0, 70);
            this.packagesDataGridView.MultiSelect = false;
            this.packagesDataGridView.Name = "packagesDataGridView";
            this.packagesDataGridView.ReadOnly = true;
            this.packagesDataGridView.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(189, 229, 244);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.packagesDataGridView.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.packagesDataGridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.packagesDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.packagesDataGridView.Size = new System.Drawing.Size(560, 77);
            this.packagesDataGridView.TabIndex = 0;
            this.packagesDataGridView.SelectionChanged += new System.EventHandler(this.HandleGridSelectionChanged);
            // 
            // ProductCode
            // 
            this.ProductCode.FilterType = Nokia.CareSuite.PlugIns.WezenRecovery.Controls.DataGridViewFilteredColumn.Filter.TextBoxLikeFilter;
            this.ProductCode.HeaderText = "Code";
            this.ProductCode.Name = "ProductCode";
            this.ProductCode.ReadOnly = true;
            this.ProductCode.Width = 62;
            // 
            // VariantName
            // 
            this.VariantName.FilterType = Nokia.CareSuite.PlugIns.WezenRecovery.Controls.DataGridViewFilteredColumn.Filter.TextBoxLikeFilter;
            this.VariantName.HeaderText = "Variant Name";
            this.VariantName.Name = "VariantName";
            this.VariantName.ReadOnly = true;
            this.VariantName.Width = 106;
            // 
            // Version
            // 
            this.Version.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Version.FilterType = Nokia.CareSuite.PlugIns.WezenRecovery.Controls.DataGridViewFilteredColumn.Filter.TextBoxLikeFilter;
            this.Version.HeaderText = "Version";
            this.Version.Name = "Version";
            this.Version.ReadOnly = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(54, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 13);
            this.label1.TabIndex = 0;
            // 
            // startButton
            // 
            this.startButton.BackColor = System.Drawing.Color.Transparent;
            this.startButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.startButton.ImageDocked = true;
            this.startButton.Location = new System.Drawing.Point(536, 10);
            this.startButton.Name = "startButton";
            this.startButton.Size = new System.Drawing.Size(94, 35);
            this.startButton.TabIndex = 1;
            this.startButton.Text = "&Start";
            this.startButton.UseVisualStyleBackColor = false;
            this.startButton.Click += new System.EventHandler(this.HandleStartButtonClick);
            // 
            // updateButton
            // 
            this.updateButton.AutoSize = true;
            this.updateButton.BackColor = System.Drawing.Color.Transparent;
            this.updateButton.Font = new System.Drawing.Font("Arial", 9F);
            this.updateButton.ImageDocked = true;
            this.updateButton.Location = new System.Drawing.Point(0, 10);
            this.updateButton.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new System.Drawing.Size(100, 35);
            this.updateButton.TabIndex = 4;
            this.updateButton.Text = "&Update list";
            this.updateButton.UseVisualStyleBackColor = true;
            this.updateButton.Click += new System.EventHandler(this.HandleUpdateListButtonClick);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 115F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.updateButton, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.findOnlineButton, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(40, 270);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(560, 50);
            this.tableLayoutPanel1.TabIndex = 21;
            // 
            // findOnlineButton
            // 
            this.findOnlineButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.findOnlineButton.AutoSize = true;
            this.findOnlineButton.BackColor = System.Drawing.Color.Transparent;
            this.findOnlineButton.Font = new System.Drawing.Font("Arial", 9F);
            this.findOnlineButton.ImageDocked = true;
            this.findOnlineButton.Location = new System.Drawing.Point(445, 12);
            this.findOnlineButton.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.findOnlineButton.Name = "findOnlineButton";
            this.findOnlineButton.Size = new System.Drawing.Size(115, 35);
            this.findOnlineButton.TabIndex = 6;
            this.findOnlineButton.Text = "&Find online...";
            this.findOnlineButton.UseVisualStyleBackColor = false;
            this.findOnlineButton.Click += new System.EventHandler(this.HandleFindOnlineButtonClick);
            // 
            // autoCheckBox
            // 
            this.autoCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.autoCheckBox.Font = new System.Drawing.Font("Arial", 9F);
            this.autoCheckBox.Location = new System.Drawing.Point(40, 15);
            this.autoCheckBox.Margin = new System.Windows.Forms.Padding(10, 14, 0, 0);
            this.autoCheckBox.Name = "autoCheckBox";
            this.autoCheckBox.Size = new System.Drawing.Size(150, 27);
            this.autoCheckBox.TabIndex = 5;
            this.autoCheckBox.Text = "Update automatically";
            this.autoCheckBox.UseVisualStyleBackColor = false;
            this.autoCheckBox.CheckedChanged += new System.EventHandler(this.HandleAutoCheckBoxCheckedChanged);
            // 
            // usbDeadCheckBox
            // 
            this.usbDeadCheckBox.AutoSize = true;
            this.usbDeadCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.usbDeadCheckBox.Font = new System.Drawing.Font("Arial", 9F);
            this.usbDeadCheckBox.Location = new System.Drawing.Point(193, 19);
            this.usbDeadCheckBox.Name = "usbDeadCheckBox";
            this.usbDeadCheckBox.Size = new System.Drawing.Size(165, 19);
            this.usbDeadCheckBox.TabIndex = 2;
            this.usbDeadCheckBox.Text = "Usb dead phone flashing";
            this.usbDeadCheckBox.UseVisualStyleBackColor = false;
            this.usbDeadCheckBox.Visible = false;
            // 
            // WezenRecoveryView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WezenRecoveryView";
            this.PlugInName = "Recovery";
            this.Size = new System.Drawing.Size(640, 480);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.careSuiteButtonPanel.PerformLayout();
            this.plugInOverview1.ResumeLayout(false);
            this.pluginProperties1.ControlsContainer.ResumeLayout(false);
            this.pluginProperties1.ControlsContainer.PerformLayout();
            this.pluginProperties1.ResumeLayout(false);
            this.pluginProperties1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.packagesDataGridView)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private PlugInOverview plugInOverview1;
        private Nokia.CareSuite.UI.Controls.PluginProperties pluginProperties1;
        private System.Windows.Forms.Label label1;
        private CareSuiteButton startButton;
        private CareSuiteDataGridView packagesDataGridView;
        private DataGridViewFilteredColumn ProductCode;
        private DataGridViewFilteredColumn VariantName;
        private DataGridViewFilteredColumn Version;
        private CareSuiteButton updateButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CareSuiteButton findOnlineButton;
        private CareSuiteCheckBox autoCheckBox;
        private CareSuiteCheckBox usbDeadCheckBox;
    }
}
