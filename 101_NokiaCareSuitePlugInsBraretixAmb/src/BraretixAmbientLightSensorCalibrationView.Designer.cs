namespace Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorCalibration
{
    [FeatureAttribute("ALS Calibration",
    typeof(global::Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorCalibration.Properties.Resources),
    "Feature_DisplayName",
    "FeatureIcon")]
    [Nokia.RD.PlugIn.Attributes.PlugIn()]

    partial class BraretixAmbientLightSensorCalibrationView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.calibrateButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.plugInOverview1 = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.testPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonRefresh = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.calibratedPhoneBrightnessValueLabel = new System.Windows.Forms.Label();
            this.referencePhoneBrightnessValueLabel = new System.Windows.Forms.Label();
            this.calibratedPhoneBrightnessHeaderLabel = new System.Windows.Forms.Label();
            this.referencePhoneBrightnessHeaderLabel = new System.Windows.Forms.Label();
            this.referencePhoneLabel = new System.Windows.Forms.Label();
            this.referencePhoneConnectionComboBox = new System.Windows.Forms.ComboBox();
            this.plugInResult = new Nokia.CareSuite.UI.Controls.Plugin.PluginResult();
            this.panel1.SuspendLayout();
            this.careSuiteButtonPanel.SuspendLayout();
            this.plugInOverview1.SuspendLayout();
            this.testPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.plugInResult);
            this.panel1.Controls.Add(this.testPanel);
            this.panel1.Controls.Add(this.plugInOverview1);
            this.panel1.Size = new System.Drawing.Size(580, 486);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add(this.calibrateButton);
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 514);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(580, 55);
            // 
            // calibrateButton
            // 
            this.calibrateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.calibrateButton.BackColor = System.Drawing.Color.Transparent;
            this.calibrateButton.ImageDocked = true;
            this.calibrateButton.Location = new System.Drawing.Point(450, 6);
            this.calibrateButton.Name = "calibrateButton";
            this.calibrateButton.Size = new System.Drawing.Size(90, 35);
            this.calibrateButton.TabIndex = 0;
            this.calibrateButton.Text = "calibrateButton";
            this.calibrateButton.UseVisualStyleBackColor = true;
            // 
            // plugInOverview1
            // 
            this.plugInOverview1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plugInOverview1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.plugInOverview1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.Header.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview1.Header.Enabled = true;
            this.plugInOverview1.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.plugInOverview1.Header.Height = 35;
            this.plugInOverview1.Header.Image = null;
            this.plugInOverview1.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.plugInOverview1.Header.IsExpanded = true;
            this.plugInOverview1.Header.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.plugInOverview1.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview1.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Header.Name = "SectionHeader";
            this.plugInOverview1.Header.Size = new System.Drawing.Size(500, 35);
            this.plugInOverview1.Header.Style = global::Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.HeaderOnly;
            this.plugInOverview1.Header.TabIndex = 0;
            this.plugInOverview1.Header.Text = "Overview";
            this.plugInOverview1.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.plugInOverview1.Header.UseVisualStyleBackColor = true;
            this.plugInOverview1.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.InternalPanel.Name = "InternalPanel";
            this.plugInOverview1.InternalPanel.Size = new System.Drawing.Size(500, 67);
            this.plugInOverview1.IsBusy = false;
            this.plugInOverview1.IsExpanded = true;
            this.plugInOverview1.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview1.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Name = "plugInOverview1";
            this.plugInOverview1.NoteText = "careSuiteLabel1";
            this.plugInOverview1.OverviewText = "careSuiteLabel1";
            this.plugInOverview1.SectionStyle = global::Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.HeaderOnly;
            this.plugInOverview1.Size = new System.Drawing.Size(500, 102);
            this.plugInOverview1.TabIndex = 1;
            this.plugInOverview1.WarningVisible = true;
            // 
            // testPanel
            // 
            this.testPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.testPanel.Controls.Add(this.label1);
            this.testPanel.Controls.Add(this.buttonRefresh);
            this.testPanel.Controls.Add(this.calibratedPhoneBrightnessValueLabel);
            this.testPanel.Controls.Add(this.referencePhoneBrightnessValueLabel);
            this.testPanel.Controls.Add(this.calibratedPhoneBrightnessHeaderLabel);
            this.testPanel.Controls.Add(this.referencePhoneBrightnessHeaderLabel);
            this.testPanel.Controls.Add(this.referencePhoneLabel);
            this.testPanel.Controls.Add(this.referencePhoneConnectionComboBox);
            this.testPanel.Location = new System.Drawing.Point(40, 156);
            this.testPanel.Name = "testPanel";
            this.testPanel.Size = new System.Drawing.Size(500, 240);
            this.testPanel.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(287, 163);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(10, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = " ";
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.BackColor = System.Drawing.Color.Transparent;
            this.buttonRefresh.ImageDocked = true;
            this.buttonRefresh.Location = new System.Drawing.Point(240, 11);
            this.buttonRefresh.Margin = new System.Windows.Forms.Padding(0);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(30, 30);
            this.buttonRefresh.TabIndex = 11;
            this.buttonRefresh.UseVisualStyleBackColor = false;
            // 
            // calibratedPhoneBrightnessValueLabel
            // 
            this.calibratedPhoneBrightnessValueLabel.AutoSize = true;
            this.calibratedPhoneBrightnessValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.calibratedPhoneBrightnessValueLabel.Location = new System.Drawing.Point(166, 126);
            this.calibratedPhoneBrightnessValueLabel.Name = "calibratedPhoneBrightnessValueLabel";
            this.calibratedPhoneBrightnessValueLabel.Size = new System.Drawing.Size(11, 13);
            this.calibratedPhoneBrightnessValueLabel.TabIndex = 10;
            this.calibratedPhoneBrightnessValueLabel.Text = "-";
            // 
            // referencePhoneBrightnessValueLabel
            // 
            this.referencePhoneBrightnessValueLabel.AutoSize = true;
            this.referencePhoneBrightnessValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.referencePhoneBrightnessValueLabel.Location = new System.Drawing.Point(166, 91);
            this.referencePhoneBrightnessValueLabel.Name = "referencePhoneBrightnessValueLabel";
            this.referencePhoneBrightnessValueLabel.Size = new System.Drawing.Size(11, 13);
            this.referencePhoneBrightnessValueLabel.TabIndex = 9;
            this.referencePhoneBrightnessValueLabel.Text = "-";
            // 
            // calibratedPhoneBrightnessHeaderLabel
            // 
            this.calibratedPhoneBrightnessHeaderLabel.AutoSize = true;
            this.calibratedPhoneBrightnessHeaderLabel.Location = new System.Drawing.Point(0, 126);
            this.calibratedPhoneBrightnessHeaderLabel.Name = "calibratedPhoneBrightnessHeaderLabel";
            this.calibratedPhoneBrightnessHeaderLabel.Size = new System.Drawing.Size(128, 13);
            this.calibratedPhoneBrightnessHeaderLabel.TabIndex = 8;
            this.calibratedPhoneBrightnessHeaderLabel.Text = "calibratedBrightnessLabel";
            // 
            // referencePhoneBrightnessHeaderLabel
            // 
            this.referencePhoneBrightnessHeaderLabel.AutoSize = true;
            this.referencePhoneBrightnessHeaderLabel.Location = new System.Drawing.Point(0, 91);
            this.referencePhoneBrightnessHeaderLabel.Name = "referencePhoneBrightnessHeaderLabel";
            this.referencePhoneBrightnessHeaderLabel.Size = new System.Drawing.Size(127, 13);
            this.referencePhoneBrightnessHeaderLabel.TabIndex = 7;
            this.referencePhoneBrightnessHeaderLabel.Text = "referenceBrightnessLabel";
            // 
            // referencePhoneLabel
            // 
            this.referencePhoneLabel.AutoSize = true;
            this.referencePhoneLabel.Location = new System.Drawing.Point(-3, 0);
            this.referencePhoneLabel.Name = "referencePhoneLabel";
            this.referencePhoneLabel.Size = new System.Drawing.Size(90, 13);
            this.referencePhoneLabel.TabIndex = 6;
            this.referencePhoneLabel.Text = "Reference phone";
            // 
            // referencePhoneConnectionComboBox
            // 
            this.referencePhoneConnectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.referencePhoneConnectionComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.referencePhoneConnectionComboBox.FormattingEnabled = true;
            this.referencePhoneConnectionComboBox.Location = new System.Drawing.Point(0, 15);
            this.referencePhoneConnectionComboBox.Name = "referencePhoneConnectionComboBox";
            this.referencePhoneConnectionComboBox.Size = new System.Drawing.Size(240, 23);
            this.referencePhoneConnectionComboBox.TabIndex = 0;
            // 
            // plugInResult
            // 
            this.plugInResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plugInResult.HeaderLabel = "resultHeader";
            this.plugInResult.Location = new System.Drawing.Point(40, 402);
            this.plugInResult.MessageLabel = "";
            this.plugInResult.Name = "plugInResult";
            this.plugInResult.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.plugInResult.Size = new System.Drawing.Size(500, 72);
            this.plugInResult.TabIndex = 8;
            this.plugInResult.Visible = false;
            // 
            // BraretixAmbientLightSensorCalibrationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BraretixAmbientLightSensorCalibrationView";
            this.Size = new System.Drawing.Size(580, 569);
            this.panel1.ResumeLayout(false);
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.plugInOverview1.ResumeLayout(false);
            this.testPanel.ResumeLayout(false);
            this.testPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        
        #endregion

        private Nokia.CareSuite.UI.Controls.CareSuiteButton calibrateButton;
        private Nokia.CareSuite.UI.Controls.PlugInOverview plugInOverview1;       
        private System.Windows.Forms.Panel testPanel;
        private Nokia.CareSuite.UI.Controls.Plugin.PluginResult plugInResult;
        private System.Windows.Forms.ComboBox referencePhoneConnectionComboBox;
        private System.Windows.Forms.Label referencePhoneLabel;
        private System.Windows.Forms.Label calibratedPhoneBrightnessValueLabel;
        private System.Windows.Forms.Label referencePhoneBrightnessValueLabel;
        private System.Windows.Forms.Label calibratedPhoneBrightnessHeaderLabel;
        private System.Windows.Forms.Label referencePhoneBrightnessHeaderLabel;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton buttonRefresh;
        private System.Windows.Forms.Label label1;
    }
}
