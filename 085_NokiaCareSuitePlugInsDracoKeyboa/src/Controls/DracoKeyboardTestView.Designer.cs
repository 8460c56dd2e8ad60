using System;
using Nokia.CareSuite.UI.Controls.Buttons;

namespace Nokia.CareSuite.PlugIns.DracoKeyboardTest.Controls
{
    partial class DracoKeyboardTestView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewPressedKeys = new CareSuiteDataGridView();
            this.KeyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.KeyStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.careSuiteButton1 = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.ControlsContainer = new System.Windows.Forms.Panel();
            this.section1 = new Nokia.CareSuite.UI.Controls.Plugin.Section();
            this.plugInOverview = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.panel1.SuspendLayout();
            this.careSuiteButtonPanel.SuspendLayout();
            this.section1.InternalPanel.SuspendLayout();
            this.section1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPressedKeys)).BeginInit();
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
            this.careSuiteButtonPanel.Controls.Add(this.careSuiteButton1);
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 504);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(401, 55);
            // 
            // careSuiteButton1
            // 
            this.careSuiteButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.careSuiteButton1.BackColor = System.Drawing.Color.Transparent;
            this.careSuiteButton1.ImageDocked = true;
            this.careSuiteButton1.Location = new System.Drawing.Point(305, 10);
            this.careSuiteButton1.Name = "careSuiteButton1";
            this.careSuiteButton1.Size = new System.Drawing.Size(83, 35);
            this.careSuiteButton1.TabIndex = 1;
            this.careSuiteButton1.Text = "Clea&r";
            this.careSuiteButton1.UseVisualStyleBackColor = false;
            this.careSuiteButton1.Click += new System.EventHandler(this.OnPressedKeysClear);
            // 
            // ControlsContainer
            // 
            this.ControlsContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControlsContainer.Location = new System.Drawing.Point(0, 33);
            this.ControlsContainer.Margin = new System.Windows.Forms.Padding(0);
            this.ControlsContainer.Name = "ControlsContainer";
            this.ControlsContainer.Size = new System.Drawing.Size(401, 100);
            this.ControlsContainer.TabIndex = 1;
            // 
            // section1
            // 
            this.section1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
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
            this.section1.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.section1.Header.Height = 36;
            this.section1.Header.Image = null;
            this.section1.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.section1.Header.IsExpanded = true;
            this.section1.Header.LineColor = System.Drawing.Color.Black;
            this.section1.Header.Location = new System.Drawing.Point(0, 0);
            this.section1.Header.Margin = new System.Windows.Forms.Padding(0);
            this.section1.Header.Name = "SectionHeader";
            this.section1.Header.Size = new System.Drawing.Size(321, 36);
            this.section1.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.GreenDown;
            this.section1.Header.TabIndex = 0;
            this.section1.Header.Text = "Keys States History";
            this.section1.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.section1.Header.UseVisualStyleBackColor = true;
            // 
            // section1.InternalPanel
            // 
            this.section1.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.section1.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.section1.InternalPanel.Controls.Add(this.dataGridViewPressedKeys);
            this.section1.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.section1.InternalPanel.Name = "InternalPanel";
            this.section1.InternalPanel.Size = new System.Drawing.Size(321, 221);
            this.section1.IsBusy = false;
            this.section1.IsExpanded = true;
            this.section1.Location = new System.Drawing.Point(40, 189);
            this.section1.Name = "section1";
            this.section1.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.GreenDown;
            this.section1.Size = new System.Drawing.Size(321, 257);
            this.section1.TabIndex = 4;
            // 
            // dataGridViewPressedKeys
            // 
            this.dataGridViewPressedKeys.AllowUserToAddRows = false;
            this.dataGridViewPressedKeys.AllowUserToDeleteRows = false;
            this.dataGridViewPressedKeys.AllowUserToResizeRows = false;
            this.dataGridViewPressedKeys.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewPressedKeys.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewPressedKeys.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewPressedKeys.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewPressedKeys.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPressedKeys.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.KeyName,
            this.KeyStatus});
            this.dataGridViewPressedKeys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewPressedKeys.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewPressedKeys.Margin = new System.Windows.Forms.Padding(0);
            this.dataGridViewPressedKeys.Name = "dataGridViewPressedKeys";
            this.dataGridViewPressedKeys.ReadOnly = true;
            this.dataGridViewPressedKeys.RowHeadersVisible = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(190)))), ((int)(((byte)(223))))); // #7abedf
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridViewPressedKeys.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewPressedKeys.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewPressedKeys.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPressedKeys.Size = new System.Drawing.Size(321, 221);
            this.dataGridViewPressedKeys.TabIndex = 0;
            // 
            // KeyName
            // 
            this.KeyName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.KeyName.FillWeight = 25F;
            this.KeyName.HeaderText = "Name";
            this.KeyName.Name = "KeyName";
            this.KeyName.ReadOnly = true;
            // 
            // KeyStatus
            // 
            this.KeyStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.KeyStatus.HeaderText = "States";
            this.KeyStatus.Name = "KeyStatus";
            this.KeyStatus.ReadOnly = true;
            // 
            // plugInOverview
            // 
            this.plugInOverview.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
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
            this.plugInOverview.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.plugInOverview.Header.Height = 36;
            this.plugInOverview.Header.Image = null;
            this.plugInOverview.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.plugInOverview.Header.IsExpanded = true;
            this.plugInOverview.Header.LineColor = System.Drawing.Color.Black;
            this.plugInOverview.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.Header.Name = "SectionHeader";
            this.plugInOverview.Header.Size = new System.Drawing.Size(321, 36);
            this.plugInOverview.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Orange;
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
            this.plugInOverview.InternalPanel.Size = new System.Drawing.Size(321, 123);
            this.plugInOverview.IsBusy = false;
            this.plugInOverview.IsExpanded = true;
            this.plugInOverview.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.Name = "plugInOverview";
            this.plugInOverview.NoteText = "Suggested device mode for keyboard test is \'Test\' (might not work in other modes)" +
                ".";
            this.plugInOverview.OverviewText = "This test will test a keyboard. To test it start pressing keys.";
            this.plugInOverview.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Orange;
            this.plugInOverview.Size = new System.Drawing.Size(321, 159);
            this.plugInOverview.TabIndex = 5;
            this.plugInOverview.WarningVisible = true;
            // 
            // DracoKeyboardTestView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.Name = "DracoKeyboardTestView";
            this.PlugInName = "Keyboard Test";
            this.Size = new System.Drawing.Size(401, 559);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.section1.InternalPanel.ResumeLayout(false);
            this.section1.InternalPanel.PerformLayout();
            this.section1.ResumeLayout(false);
            this.section1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPressedKeys)).EndInit();
            this.plugInOverview.ResumeLayout(false);
            this.plugInOverview.PerformLayout();
            this.ResumeLayout(false);

        }
        private Nokia.CareSuite.UI.Controls.CareSuiteButton careSuiteButton1;
        private CareSuiteDataGridView dataGridViewPressedKeys;
        private System.Windows.Forms.DataGridViewTextBoxColumn KeyName;
        private System.Windows.Forms.DataGridViewTextBoxColumn KeyStatus;
        private Nokia.CareSuite.UI.Controls.Plugin.Section section1;
        private System.Windows.Forms.Panel ControlsContainer;
        private Nokia.CareSuite.UI.Controls.PlugInOverview plugInOverview;


        #endregion
    }
}
