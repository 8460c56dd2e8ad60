namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Forms
{
    using System.Drawing;
    using System.Windows.Forms;
    using Nokia.CareSuite.PlugIns.MultiImeiReader.Properties;
    using Nokia.CareSuite.UI.Controls.Buttons;
    using Nokia.CareSuite.UI.Controls.Plugin;

    partial class ConnectedDevicesView
    {
        #region Fields

        private System.ComponentModel.IContainer components;

        private NoEnterDataGridView connectedDevicesVeiw;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private BindingSource connectedDeviceBindingSource;
        private ContextMenuStrip connectedDevicesContextMenu;
        private ToolStripMenuItem printToolStripMenuItem;

        private Section section1;
        private ToolStripMenuItem removeStripMenuItem;
        private ToolStripMenuItem createStripMenuItem;
        private DataGridViewTextBoxColumn cableNameDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn imeiDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn connectedDeviceStatusDataGridViewTextBoxColumn;

        #endregion

        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        ///</summary>
        ///<param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                toolTip.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.connectedDevicesContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.createStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.section1 = new Nokia.CareSuite.UI.Controls.Plugin.Section();
            this.connectedDevicesVeiw = new Nokia.CareSuite.PlugIns.MultiImeiReader.Forms.NoEnterDataGridView();
            this.connectedDeviceBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cableNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.imeiDataGridViewTextBoxColumn = new Nokia.CareSuite.PlugIns.MultiImeiReader.Forms.OnlyDigitDataGridViewTextBoxColumn();
            this.connectedDeviceStatusDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.connectedDevicesContextMenu.SuspendLayout();
            this.section1.InternalPanel.SuspendLayout();
            this.section1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.connectedDevicesVeiw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectedDeviceBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // connectedDevicesContextMenu
            // 
            this.connectedDevicesContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createStripMenuItem,
            this.removeStripMenuItem,
            this.printToolStripMenuItem});
            this.connectedDevicesContextMenu.Name = "connectedDevicesContextMenu";
            this.connectedDevicesContextMenu.Size = new System.Drawing.Size(118, 70);
            // 
            // createStripMenuItem
            // 
            this.createStripMenuItem.Name = "createStripMenuItem";
            this.createStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.createStripMenuItem.Text = "Create";
            this.createStripMenuItem.Click += new System.EventHandler(this.OnCreateStripMenuItemClick);
            // 
            // removeStripMenuItem
            // 
            this.removeStripMenuItem.Name = "removeStripMenuItem";
            this.removeStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.removeStripMenuItem.Text = "Remove";
            this.removeStripMenuItem.Click += new System.EventHandler(this.OnRemoveStripMenuItemClick);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.printToolStripMenuItem.Text = "Print";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.OnPrintToolStripMenuItemClick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "CableName";
            this.dataGridViewTextBoxColumn1.FillWeight = 25F;
            this.dataGridViewTextBoxColumn1.HeaderText = "CableName";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Imei";
            this.dataGridViewTextBoxColumn2.HeaderText = "IMEI";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // section1
            // 
            this.section1.AutoSize = true;
            this.section1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.section1.BackColor = System.Drawing.Color.Transparent;
            this.section1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // section1.Header
            // 
            this.section1.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.section1.Header.BackColor = System.Drawing.Color.Transparent;
            this.section1.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.section1.Header.Enabled = true;
            this.section1.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.section1.Header.Height = 26;
            this.section1.Header.Image = null;
            this.section1.Header.IsExpanded = true;
            this.section1.Header.LineColor = System.Drawing.Color.DarkGray;
            this.section1.Header.Location = new System.Drawing.Point(0, 0);
            this.section1.Header.Margin = new System.Windows.Forms.Padding(0);
            this.section1.Header.Name = "SectionHeader";
            this.section1.Header.Size = new System.Drawing.Size(346, 26);
            this.section1.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Standard;
            this.section1.Header.TabIndex = 0;
            this.section1.Header.Text = "Connected Devices";
            this.section1.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.section1.Header.UseVisualStyleBackColor = true;
            // 
            // section1.InternalPanel
            // 
            this.section1.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.section1.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.section1.InternalPanel.Controls.Add(this.connectedDevicesVeiw);
            this.section1.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.section1.InternalPanel.Name = "InternalPanel";
            this.section1.IsBusy = false;
            this.section1.IsExpanded = true;
            this.section1.Location = new System.Drawing.Point(0, 0);
            this.section1.Name = "section1";
            this.section1.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Standard;
            this.section1.Size = new System.Drawing.Size(346, 250);
            this.section1.TabIndex = 2;
            // 
            // connectedDevicesVeiw
            // 
            this.connectedDevicesVeiw.AllowUserToAddRows = false;
            this.connectedDevicesVeiw.AllowUserToDeleteRows = false;
            this.connectedDevicesVeiw.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.connectedDevicesVeiw.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.connectedDevicesVeiw.AutoGenerateColumns = false;
            this.connectedDevicesVeiw.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.connectedDevicesVeiw.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.connectedDevicesVeiw.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.connectedDevicesVeiw.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cableNameDataGridViewTextBoxColumn,
            this.imeiDataGridViewTextBoxColumn,
            this.connectedDeviceStatusDataGridViewTextBoxColumn});
            this.connectedDevicesVeiw.ContextMenuStrip = this.connectedDevicesContextMenu;
            this.connectedDevicesVeiw.DataSource = this.connectedDeviceBindingSource;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.connectedDevicesVeiw.DefaultCellStyle = dataGridViewCellStyle3;
            this.connectedDevicesVeiw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.connectedDevicesVeiw.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.connectedDevicesVeiw.Location = new System.Drawing.Point(0, 0);
            this.connectedDevicesVeiw.MultiSelect = false;
            this.connectedDevicesVeiw.Name = "connectedDevicesVeiw";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.connectedDevicesVeiw.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.connectedDevicesVeiw.RowHeadersVisible = false;
            this.connectedDevicesVeiw.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToDisplayedHeaders;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.connectedDevicesVeiw.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.connectedDevicesVeiw.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.connectedDevicesVeiw.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.connectedDevicesVeiw.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.connectedDevicesVeiw.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.connectedDevicesVeiw.Size = new System.Drawing.Size(346, 224);
            this.connectedDevicesVeiw.TabIndex = 1;
            // 
            // connectedDeviceBindingSource
            // 
            this.connectedDeviceBindingSource.DataSource = typeof(Nokia.CareSuite.PlugIns.MultiImeiReader.Model.ConnectedDevice);
            // 
            // cableNameDataGridViewTextBoxColumn
            // 
            this.cableNameDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.cableNameDataGridViewTextBoxColumn.DataPropertyName = "CableName";
            this.cableNameDataGridViewTextBoxColumn.HeaderText = "Cable Name";
            this.cableNameDataGridViewTextBoxColumn.MaxInputLength = 40;
            this.cableNameDataGridViewTextBoxColumn.Name = "cableNameDataGridViewTextBoxColumn";
            // 
            // imeiDataGridViewTextBoxColumn
            // 
            this.imeiDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.imeiDataGridViewTextBoxColumn.DataPropertyName = "Imei";
            this.imeiDataGridViewTextBoxColumn.HeaderText = "Imei";
            this.imeiDataGridViewTextBoxColumn.MaxInputLength = 15;
            this.imeiDataGridViewTextBoxColumn.Name = "imeiDataGridViewTextBoxColumn";
            // 
            // connectedDeviceStatusDataGridViewTextBoxColumn
            // 
            this.connectedDeviceStatusDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.connectedDeviceStatusDataGridViewTextBoxColumn.DataPropertyName = "ConnectedDeviceStatus";
            this.connectedDeviceStatusDataGridViewTextBoxColumn.HeaderText = "Status";
            this.connectedDeviceStatusDataGridViewTextBoxColumn.Name = "connectedDeviceStatusDataGridViewTextBoxColumn";
            this.connectedDeviceStatusDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // ConnectedDevicesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.section1);
            this.Name = "ConnectedDevicesView";
            this.Size = new System.Drawing.Size(346, 250);
            this.connectedDevicesContextMenu.ResumeLayout(false);
            this.section1.InternalPanel.ResumeLayout(false);
            this.section1.ResumeLayout(false);
            this.section1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.connectedDevicesVeiw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectedDeviceBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
