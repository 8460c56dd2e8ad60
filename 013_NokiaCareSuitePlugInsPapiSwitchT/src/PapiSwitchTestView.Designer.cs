namespace Nokia.CareSuite.PlugIns.PapiSwitchTest
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;
    using Nokia.CareSuite.PlugIns.PapiSwitchTest.Properties;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.ProductModeManagement;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.CareSuite.UI.Controls.Buttons;
    using Nokia.RD.PlugIn.Attributes;
    using Section = Nokia.CareSuite.UI.Controls.Plugin.Section;

    public sealed partial class PapiSwitchTestView : PlugInArea
    {
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", Justification = "Designer code.")]
        private IContainer components;

        private CareSuiteDataGridView dataGridViewSwitches;
        private CareSuiteButton buttonRead;
        private Section section1;
        private Panel ControlsContainer;
        private PlugInOverview plugInOverview;

        private CareSuiteCheckBox ckAutoRead;
        private DataGridViewTextBoxColumn SwitchName;
        private DataGridViewTextBoxColumn SwitchStatus;
        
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.buttonRead = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.ControlsContainer = new System.Windows.Forms.Panel();
            this.section1 = new Nokia.CareSuite.UI.Controls.Plugin.Section();
            this.dataGridViewSwitches = new Nokia.CareSuite.UI.Controls.Buttons.CareSuiteDataGridView();
            this.SwitchName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SwitchStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.plugInOverview = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.ckAutoRead = new Nokia.CareSuite.UI.Controls.CareSuiteCheckBox();
            this.panel1.SuspendLayout();
            this.careSuiteButtonPanel.SuspendLayout();
            this.section1.InternalPanel.SuspendLayout();
            this.section1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSwitches)).BeginInit();
            this.plugInOverview.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.section1);
            this.panel1.Controls.Add(this.plugInOverview);
            this.panel1.Size = new System.Drawing.Size(401, 476);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add(this.ckAutoRead);
            this.careSuiteButtonPanel.Controls.Add(this.buttonRead);
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 504);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(401, 55);
            // 
            // buttonRead
            // 
            this.buttonRead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRead.BackColor = System.Drawing.Color.Transparent;
            this.buttonRead.Location = new System.Drawing.Point(305, 10);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new System.Drawing.Size(83, 35);
            this.buttonRead.TabIndex = 1;
            this.buttonRead.Text = "&Read";
            this.buttonRead.UseVisualStyleBackColor = false;
            this.buttonRead.Click += new System.EventHandler(this.OnReadClick);
            // 
            // ControlsContainer
            // 
            this.ControlsContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControlsContainer.Location = new System.Drawing.Point(0,33);
            this.ControlsContainer.Margin = new System.Windows.Forms.Padding(0);
            this.ControlsContainer.Name = "ControlsContainer";
            this.ControlsContainer.Size = new System.Drawing.Size(401, 100);
            this.ControlsContainer.TabIndex = 1;
            // 
            // section1
            // 
            this.section1.BackColor = System.Drawing.Color.Transparent;
            this.section1.Dock = System.Windows.Forms.DockStyle.Fill;
            //
            // section1.Header
            //
            this.section1.Header.AutoSize = true;
            this.section1.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.section1.Header.BackColor = System.Drawing.Color.Transparent;
            this.section1.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.section1.Header.Enabled = true;
            this.section1.Header.Font = new System.Drawing.Font("Nokia Standard Multiscript", 11.25F);
            this.section1.Header.Height = 36;
            this.section1.Header.Image = null;
            this.section1.Header.IsExpanded = true;
            this.section1.Header.LineColor = System.Drawing.Color.Black;
            this.section1.Header.Location = new System.Drawing.Point(0, 0);
            this.section1.Header.Margin = new System.Windows.Forms.Padding(0);
            this.section1.Header.Name = "SectionHeader";
            this.section1.Header.Size = new System.Drawing.Size(321, 36);
            this.section1.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.BoldFont;
            this.section1.Header.TabIndex = 0;
            this.section1.Header.Text = "Switch States";
            this.section1.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.section1.Header.UseVisualStyleBackColor = true;
            //
            // section1.InternalPanel
            //
            this.section1.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.section1.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.section1.InternalPanel.Controls.Add(this.dataGridViewSwitches);
            this.section1.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.section1.InternalPanel.Name = "InternalPanel";
            this.section1.IsBusy = false;
            this.section1.IsExpanded = true;
            this.section1.Location = new System.Drawing.Point(40, 174);
            this.section1.Name = "section1";
            this.section1.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.BoldFont;
            this.section1.Size = new System.Drawing.Size(321, 272);
            this.section1.TabIndex = 4;
            //
            // dataGridViewSwitches
            // 
            this.dataGridViewSwitches.AllowUserToAddRows = false;
            this.dataGridViewSwitches.AllowUserToDeleteRows = false;
            this.dataGridViewSwitches.AllowUserToResizeRows = false;
            this.dataGridViewSwitches.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewSwitches.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewSwitches.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewSwitches.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewSwitches.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSwitches.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SwitchName,
            this.SwitchStatus});
            this.dataGridViewSwitches.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewSwitches.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewSwitches.Margin = new System.Windows.Forms.Padding(0);
            this.dataGridViewSwitches.Name = "dataGridViewSwitches";
            this.dataGridViewSwitches.ReadOnly = true;
            this.dataGridViewSwitches.RowHeadersVisible = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(190)))), ((int)(((byte)(223)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridViewSwitches.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewSwitches.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewSwitches.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewSwitches.Size = new System.Drawing.Size(321, 236);
            this.dataGridViewSwitches.TabIndex = 0;
            // 
            // SwitchName
            // 
            this.SwitchName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.SwitchName.FillWeight = 25F;
            this.SwitchName.HeaderText = "Name";
            this.SwitchName.Name = "SwitchName";
            this.SwitchName.ReadOnly = true;
            // 
            // SwitchStatus
            // 
            this.SwitchStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.SwitchStatus.HeaderText = "States";
            this.SwitchStatus.Name = "SwitchStatus";
            this.SwitchStatus.ReadOnly = true;
            //
            // plugInOverview
            //
            this.plugInOverview.AutoSize = true;
            this.plugInOverview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.Dock = System.Windows.Forms.DockStyle.Top;
            //
            // plugInOverview.Header
            //
            this.plugInOverview.Header.AutoSize = true;
            this.plugInOverview.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.Header.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview.Header.Enabled = true;
            this.plugInOverview.Header.Font = new System.Drawing.Font("Nokia Standard Multiscript", 11.25F);
            this.plugInOverview.Header.Height = 36;
            this.plugInOverview.Header.Image = null;
            this.plugInOverview.Header.IsExpanded = true;
            this.plugInOverview.Header.LineColor = System.Drawing.Color.Black;
            this.plugInOverview.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.Header.Name = "SectionHeader";
            this.plugInOverview.Header.Size = new System.Drawing.Size(321, 36);
            this.plugInOverview.Header.Style = (Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle)2;
            this.plugInOverview.Header.TabIndex = 0;
            this.plugInOverview.Header.Text = "Overview";
            this.plugInOverview.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.plugInOverview.Header.UseVisualStyleBackColor = true;
            //
            // plugInOverview.InternalPanel
            //
            this.plugInOverview.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.InternalPanel.Name = "InternalPanel";
            this.plugInOverview.IsBusy = false;
            this.plugInOverview.IsExpanded = true;
            this.plugInOverview.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.Name = "plugInOverview";
            this.plugInOverview.NoteText = "Suggested device mode for keyboard test is 'Test' (might not work in other modes).";
            this.plugInOverview.OverviewText = "This test will test switches functionality.";
            this.plugInOverview.SectionStyle = (Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle)2;
            this.plugInOverview.Size = new System.Drawing.Size(321, 144);
            this.plugInOverview.TabIndex = 5;
            this.plugInOverview.WarningVisible = true;
            // 
            // ckAutoRead
            // 
            this.ckAutoRead.AutoSize = true;
            this.ckAutoRead.BackColor = System.Drawing.Color.Transparent;
            this.ckAutoRead.Location = new System.Drawing.Point(40, 19);
            this.ckAutoRead.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.ckAutoRead.Name = "ckAutoRead";
            this.ckAutoRead.Size = new System.Drawing.Size(168, 19);
            this.ckAutoRead.TabIndex = 3;
            this.ckAutoRead.Text = "Read states automatically";
            this.ckAutoRead.UseVisualStyleBackColor = false;
            // 
            // PapiSwitchTestView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.Name = "PapiSwitchTestView";
            this.PlugInName = "Switch Test";
            this.Size = new System.Drawing.Size(401, 559);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.careSuiteButtonPanel.PerformLayout();
            this.section1.InternalPanel.ResumeLayout(false);
            this.section1.InternalPanel.PerformLayout();
            this.section1.ResumeLayout(false);
            this.section1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSwitches)).EndInit();
            this.plugInOverview.ResumeLayout(false);
            this.plugInOverview.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
