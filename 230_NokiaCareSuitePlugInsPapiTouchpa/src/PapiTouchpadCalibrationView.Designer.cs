namespace Nokia.CareSuite.PlugIns.PapiTouchpadCalibration
{
    sealed partial class PapiTouchpadCalibrationView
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
            this.components = new System.ComponentModel.Container();
            this.SectionHeader = new Nokia.CareSuite.UI.Controls.Buttons.CollapseButton(this.components);
            this.overview1 = new Nokia.CareSuite.UI.Controls.Buttons.CollapseButton(this.components);
            this.overview2 = new Nokia.CareSuite.UI.Controls.Buttons.CollapseButton(this.components);
            this.plugInOverview = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.plugInResult1 = new Nokia.CareSuite.UI.Controls.Plugin.PluginResult();
            this.buttonStartStop = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.plugInProperties1 = new Nokia.CareSuite.UI.Controls.Plugin.Section();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.touchScreenControl1 = new Nokia.CareSuite.PlugIns.ChiTouchDisplayTest.TouchScreen.TouchScreenControl();
            this.panel1.SuspendLayout();
            this.careSuiteButtonPanel.SuspendLayout();
            this.plugInOverview.SuspendLayout();
            this.plugInProperties1.InternalPanel.SuspendLayout();
            this.plugInProperties1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.AutoScrollMinSize = new System.Drawing.Size(540, 0);
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.Controls.Add(this.plugInProperties1);
            this.panel1.Controls.Add(this.plugInOverview);
            this.panel1.Size = new System.Drawing.Size(562, 385);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add(this.buttonStartStop);
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 413);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(562, 64);
            // 
            // SectionHeader
            // 
            this.SectionHeader.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.SectionHeader.BackColor = System.Drawing.Color.Transparent;
            this.SectionHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.SectionHeader.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.SectionHeader.Height = 35;
            this.SectionHeader.Image = null;
            this.SectionHeader.IsExpanded = true;
            this.SectionHeader.LineColor = System.Drawing.Color.Black;
            this.SectionHeader.Location = new System.Drawing.Point(0, 0);
            this.SectionHeader.Margin = new System.Windows.Forms.Padding(0);
            this.SectionHeader.Name = "SectionHeader";
            this.SectionHeader.Size = new System.Drawing.Size(75, 35);
            this.SectionHeader.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Section1;
            this.SectionHeader.TabIndex = 0;
            this.SectionHeader.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.SectionHeader.UseVisualStyleBackColor = false;
            // 
            // overview1
            // 
            this.overview1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.overview1.BackColor = System.Drawing.Color.Transparent;
            this.overview1.Dock = System.Windows.Forms.DockStyle.Top;
            this.overview1.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.overview1.Height = 35;
            this.overview1.Image = null;
            this.overview1.IsExpanded = true;
            this.overview1.LineColor = System.Drawing.Color.Black;
            this.overview1.Location = new System.Drawing.Point(0, 0);
            this.overview1.Margin = new System.Windows.Forms.Padding(0);
            this.overview1.Name = "overview1";
            this.overview1.Size = new System.Drawing.Size(575, 35);
            this.overview1.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Section1;
            this.overview1.TabIndex = 0;
            this.overview1.Text = "Overview";
            this.overview1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.overview1.UseVisualStyleBackColor = true;
            // 
            // overview2
            // 
            this.overview2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.overview2.BackColor = System.Drawing.Color.Transparent;
            this.overview2.Dock = System.Windows.Forms.DockStyle.Top;
            this.overview2.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.overview2.Height = 35;
            this.overview2.Image = null;
            this.overview2.IsExpanded = true;
            this.overview2.LineColor = System.Drawing.Color.Black;
            this.overview2.Location = new System.Drawing.Point(0, 0);
            this.overview2.Margin = new System.Windows.Forms.Padding(0);
            this.overview2.Name = "overview2";
            this.overview2.Size = new System.Drawing.Size(575, 35);
            this.overview2.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Section1;
            this.overview2.TabIndex = 0;
            this.overview2.Text = "Overview";
            this.overview2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.overview2.UseVisualStyleBackColor = true;
            // 
            // plugInOverview
            // 
            this.plugInOverview.AutoSize = true;
            this.plugInOverview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.Header.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview.Header.Enabled = true;
            this.plugInOverview.Header.Font = new System.Drawing.Font("Nokia Standard Multiscript", 11.25F);
            this.plugInOverview.Header.Height = 35;
            this.plugInOverview.Header.Image = null;
            this.plugInOverview.Header.IsExpanded = true;
            this.plugInOverview.Header.LineColor = System.Drawing.Color.Black;
            this.plugInOverview.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.Header.Name = "SectionHeader";
            this.plugInOverview.Header.Size = new System.Drawing.Size(482, 35);
            this.plugInOverview.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Section3;
            this.plugInOverview.Header.TabIndex = 0;
            this.plugInOverview.Header.Text = "Overview";
            this.plugInOverview.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.plugInOverview.Header.UseVisualStyleBackColor = true;
            this.plugInOverview.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.InternalPanel.Name = "InternalPanel";
            this.plugInOverview.IsBusy = false;
            this.plugInOverview.IsExpanded = true;
            this.plugInOverview.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview.Margin = new System.Windows.Forms.Padding(0, 0, 0, 30);
            this.plugInOverview.Name = "plugInOverview";
            this.plugInOverview.NoteText = "The device should be in the \'Test\' mode otherwise the touchpad calibration may not" +
                " be available.";
            this.plugInOverview.OverviewText = "The touchpad calibration allows to calibrate the touchpad. To start the calibrati" +
                "on press the \'Start\' button.";
            this.plugInOverview.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Section3;
            this.plugInOverview.Size = new System.Drawing.Size(482, 137);
            this.plugInOverview.TabIndex = 1;
            this.plugInOverview.WarningVisible = true;
            // 
            // plugInResult1
            // 
            this.plugInResult1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInResult1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plugInResult1.HeaderLabel = "";
            this.plugInResult1.Location = new System.Drawing.Point(3, 109);
            this.plugInResult1.MessageLabel = "Message.";
            this.plugInResult1.Name = "plugInResult1";
            this.plugInResult1.Size = new System.Drawing.Size(476, 58);
            this.plugInResult1.TabIndex = 5;
            // 
            // buttonStartStop
            // 
            this.buttonStartStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonStartStop.BackColor = System.Drawing.Color.Transparent;
            this.buttonStartStop.Font = new System.Drawing.Font("Arial", 9F);
            this.buttonStartStop.Location = new System.Drawing.Point(455, 15);
            this.buttonStartStop.Name = "buttonStartStop";
            this.buttonStartStop.Size = new System.Drawing.Size(94, 35);
            this.buttonStartStop.TabIndex = 3;
            this.buttonStartStop.Text = "Start";
            this.buttonStartStop.UseVisualStyleBackColor = false;
            this.buttonStartStop.Click += new System.EventHandler(this.OnStartClick);
            // 
            // plugInProperties1
            // 
            this.plugInProperties1.AutoSize = true;
            this.plugInProperties1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInProperties1.BackColor = System.Drawing.Color.Transparent;
            this.plugInProperties1.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInProperties1.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInProperties1.Header.BackColor = System.Drawing.Color.Transparent;
            this.plugInProperties1.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInProperties1.Header.Enabled = true;
            this.plugInProperties1.Header.Font = new System.Drawing.Font("Nokia Standard Multiscript", 11.25F);
            this.plugInProperties1.Header.Height = 26;
            this.plugInProperties1.Header.Image = null;
            this.plugInProperties1.Header.IsExpanded = true;
            this.plugInProperties1.Header.LineColor = System.Drawing.Color.Black;
            this.plugInProperties1.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInProperties1.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInProperties1.Header.Name = "SectionHeader";
            this.plugInProperties1.Header.Size = new System.Drawing.Size(482, 26);
            this.plugInProperties1.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Section2;
            this.plugInProperties1.Header.TabIndex = 0;
            this.plugInProperties1.Header.Text = "Touch Screen";
            this.plugInProperties1.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.plugInProperties1.Header.UseVisualStyleBackColor = true;
            this.plugInProperties1.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInProperties1.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInProperties1.InternalPanel.Controls.Add(this.tableLayoutPanel1);
            this.plugInProperties1.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInProperties1.InternalPanel.Name = "InternalPanel";
            this.plugInProperties1.IsBusy = false;
            this.plugInProperties1.IsExpanded = true;
            this.plugInProperties1.Location = new System.Drawing.Point(40, 167);
            this.plugInProperties1.Margin = new System.Windows.Forms.Padding(0);
            this.plugInProperties1.Name = "plugInProperties1";
            this.plugInProperties1.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Section2;
            this.plugInProperties1.Size = new System.Drawing.Size(482, 196);
            this.plugInProperties1.TabIndex = 3;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.plugInResult1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.touchScreenControl1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(482, 170);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // touchScreenControl1
            // 
            this.touchScreenControl1.AutoScroll = true;
            this.touchScreenControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.touchScreenControl1.BackColor = System.Drawing.SystemColors.Control;
            this.touchScreenControl1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.touchScreenControl1.BorderSize = new System.Windows.Forms.Padding(9);
            this.touchScreenControl1.CalibrationPointActiveColor = System.Drawing.Color.Red;
            this.touchScreenControl1.CalibrationPointInactiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.touchScreenControl1.CursorColor = System.Drawing.Color.Red;
            this.touchScreenControl1.CursorPoint = new System.Drawing.Point(25, 75);
            this.touchScreenControl1.Location = new System.Drawing.Point(3, 3);
            this.touchScreenControl1.MatrixColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.touchScreenControl1.Mode = Nokia.CareSuite.PlugIns.ChiTouchDisplayTest.TouchScreen.TouchScreenControlMode.Calibration;
            this.touchScreenControl1.Name = "touchScreenControl1";
            this.touchScreenControl1.ScreenColor = System.Drawing.Color.White;
            this.touchScreenControl1.ScreenSize = new System.Drawing.Size(200, 100);
            this.touchScreenControl1.Size = new System.Drawing.Size(200, 100);
            this.touchScreenControl1.TabIndex = 0;
            // 
            // PapiTouchpadCalibrationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Name = "PapiTouchpadCalibrationView";
            this.PlugInName = "Touchpad Calibration";
            this.Size = new System.Drawing.Size(562, 477);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.plugInOverview.ResumeLayout(false);
            this.plugInOverview.PerformLayout();
            this.plugInProperties1.InternalPanel.ResumeLayout(false);
            this.plugInProperties1.InternalPanel.PerformLayout();
            this.plugInProperties1.ResumeLayout(false);
            this.plugInProperties1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Nokia.CareSuite.UI.Controls.Buttons.CollapseButton SectionHeader;
        private Nokia.CareSuite.UI.Controls.Plugin.PluginResult plugInResult1;
        private Nokia.CareSuite.UI.Controls.Plugin.Section plugInProperties1;
        private Nokia.CareSuite.PlugIns.ChiTouchDisplayTest.TouchScreen.TouchScreenControl touchScreenControl1;
        private Nokia.CareSuite.UI.Controls.PlugInOverview plugInOverview;
        private UI.Controls.Buttons.CollapseButton overview1;
        private UI.Controls.Buttons.CollapseButton overview2;
        private UI.Controls.CareSuiteButton buttonStartStop;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
