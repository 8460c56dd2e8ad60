namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration
{
    sealed partial class PapiAmbientLightSensorCalibrationView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private global::Nokia.CareSuite.UI.Controls.PlugInOverview plugInOverview;
        private global::Nokia.CareSuite.UI.Controls.CareSuiteButton readButton;
        private global::Nokia.CareSuite.UI.Controls.CareSuiteButton calibrateButton;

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
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.plugInOverview = new global::Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.readButton = new global::Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.calibrateButton = new global::Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.panel1.SuspendLayout();
            this.careSuiteButtonPanel.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.plugInOverview.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tableLayoutPanel);
            this.panel1.Size = new System.Drawing.Size(415, 280);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add(this.readButton);
            this.careSuiteButtonPanel.Controls.Add(this.calibrateButton);
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 308);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(415, 55);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoScroll = true;
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.plugInOverview, 0, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(40, 30);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(335, 220);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // plugInOverview
            // 
            this.plugInOverview.AutoSize = true;
            this.plugInOverview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plugInOverview.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.Header.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview.Header.Enabled = true;
            this.plugInOverview.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.plugInOverview.Header.Height = 35;
            this.plugInOverview.Header.Image = null;
            this.plugInOverview.Header.IsExpanded = true;
            this.plugInOverview.Header.LineColor = System.Drawing.Color.Black;
            this.plugInOverview.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.Header.Name = "SectionHeader";
            this.plugInOverview.Header.Size = new System.Drawing.Size(335, 35);
            this.plugInOverview.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Plain;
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
            this.plugInOverview.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.Name = "plugInOverview";
            this.plugInOverview.NoteText = "Notes ...";
            this.plugInOverview.OverviewText = "Ambient Light Sensor calibration.";
            this.plugInOverview.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Plain;
            this.plugInOverview.Size = new System.Drawing.Size(335, 122);
            this.plugInOverview.TabIndex = 2;
            this.plugInOverview.WarningVisible = true;
            // 
            // readButton
            // 
            this.readButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.readButton.BackColor = System.Drawing.Color.Transparent;
            this.readButton.Location = new System.Drawing.Point(208, 7);
            this.readButton.Name = "readButton";
            this.readButton.Size = new System.Drawing.Size(94, 35);
            this.readButton.TabIndex = 8;
            this.readButton.Text = "&Read";
            this.readButton.UseVisualStyleBackColor = false;
            this.readButton.Click += new System.EventHandler(this.OnReadButtonClick);
            // 
            // calibrateButton
            // 
            this.calibrateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.calibrateButton.BackColor = System.Drawing.Color.Transparent;
            this.calibrateButton.Location = new System.Drawing.Point(308, 7);
            this.calibrateButton.Name = "calibrateButton";
            this.calibrateButton.Size = new System.Drawing.Size(94, 35);
            this.calibrateButton.TabIndex = 7;
            this.calibrateButton.Text = "C&alibrate";
            this.calibrateButton.UseVisualStyleBackColor = false;
            this.calibrateButton.Click += new System.EventHandler(this.OnCalibrateButtonClick);
            // 
            // PapiAmbientLightSensorCalibrationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PapiAmbientLightSensorCalibrationView";
            this.Size = new System.Drawing.Size(415, 363);
            this.panel1.ResumeLayout(false);
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.plugInOverview.ResumeLayout(false);
            this.plugInOverview.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
