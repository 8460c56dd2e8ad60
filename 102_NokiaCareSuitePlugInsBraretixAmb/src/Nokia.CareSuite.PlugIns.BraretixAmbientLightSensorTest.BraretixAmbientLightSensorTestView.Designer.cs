namespace Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorTest
{
    partial class BraretixAmbientLightSensorTestView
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
            this.readButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.plugInOverview1 = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.panelAlsResults = new System.Windows.Forms.Panel();
            this.sensorIdLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panelAls = new System.Windows.Forms.Panel();
            this.alsTestInstruction = new System.Windows.Forms.Label();
            this.splitContainerAls = new System.Windows.Forms.SplitContainer();
            this.alsTestPicture = new System.Windows.Forms.PictureBox();
            this.reportedValueColorPanel = new Nokia.CareSuite.UI.Controls.CareSuitePanel();
            this.reportedValueLabel = new System.Windows.Forms.Label();
            this.reportedValueHeader = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.careSuiteButtonPanel.SuspendLayout();
            this.plugInOverview1.SuspendLayout();
            this.panelAlsResults.SuspendLayout();
            this.panelAls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAls)).BeginInit();
            this.splitContainerAls.Panel1.SuspendLayout();
            this.splitContainerAls.Panel2.SuspendLayout();
            this.splitContainerAls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alsTestPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelAls);
            this.panel1.Controls.Add(this.plugInOverview1);
            this.panel1.Size = new System.Drawing.Size(580, 486);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add(this.readButton);
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 514);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(580, 55);
            // 
            // readButton
            // 
            this.readButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.readButton.BackColor = System.Drawing.Color.Transparent;
            this.readButton.ImageDocked = true;
            this.readButton.Location = new System.Drawing.Point(477, 10);
            this.readButton.Name = "readButton";
            this.readButton.Size = new System.Drawing.Size(90, 35);
            this.readButton.TabIndex = 0;
            this.readButton.Text = "Read";
            this.readButton.UseVisualStyleBackColor = true;
            // 
            // plugInOverview1
            // 
            this.plugInOverview1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plugInOverview1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.plugInOverview1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.Header.AutoSize = true;
            this.plugInOverview1.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.Header.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview1.Header.Enabled = true;
            this.plugInOverview1.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.plugInOverview1.Header.Height = 26;
            this.plugInOverview1.Header.Image = null;
            this.plugInOverview1.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.plugInOverview1.Header.IsExpanded = true;
            this.plugInOverview1.Header.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.plugInOverview1.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview1.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Header.Name = "SectionHeader";
            this.plugInOverview1.Header.Size = new System.Drawing.Size(500, 26);
            this.plugInOverview1.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Default;
            this.plugInOverview1.Header.TabIndex = 0;
            this.plugInOverview1.Header.Text = "Overview";
            this.plugInOverview1.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.plugInOverview1.Header.UseVisualStyleBackColor = true;
            this.plugInOverview1.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.InternalPanel.Name = "InternalPanel";
            this.plugInOverview1.InternalPanel.Size = new System.Drawing.Size(500, 76);
            this.plugInOverview1.IsBusy = false;
            this.plugInOverview1.IsExpanded = true;
            this.plugInOverview1.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview1.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Name = "plugInOverview1";
            this.plugInOverview1.NoteText = "careSuiteLabel1";
            this.plugInOverview1.OverviewText = "careSuiteLabel1";
            this.plugInOverview1.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Default;
            this.plugInOverview1.Size = new System.Drawing.Size(500, 102);
            this.plugInOverview1.TabIndex = 1;
            this.plugInOverview1.WarningVisible = true;
            // 
            // panelAlsResults
            // 
            this.panelAlsResults.Controls.Add(this.reportedValueColorPanel);
            this.panelAlsResults.Controls.Add(this.reportedValueLabel);
            this.panelAlsResults.Controls.Add(this.reportedValueHeader);
            this.panelAlsResults.Controls.Add(this.sensorIdLabel);
            this.panelAlsResults.Controls.Add(this.label2);
            this.panelAlsResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAlsResults.Location = new System.Drawing.Point(0, 0);
            this.panelAlsResults.Margin = new System.Windows.Forms.Padding(0);
            this.panelAlsResults.Name = "panelAlsResults";
            this.panelAlsResults.Size = new System.Drawing.Size(330, 267);
            this.panelAlsResults.TabIndex = 2;
            // 
            // sensorIdLabel
            // 
            this.sensorIdLabel.AutoSize = true;
            this.sensorIdLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sensorIdLabel.Location = new System.Drawing.Point(89, 25);
            this.sensorIdLabel.Name = "sensorIdLabel";
            this.sensorIdLabel.Size = new System.Drawing.Size(11, 13);
            this.sensorIdLabel.TabIndex = 5;
            this.sensorIdLabel.Text = "-";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Sensor ID";
            // 
            // panelAls
            // 
            this.panelAls.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelAls.Controls.Add(this.alsTestInstruction);
            this.panelAls.Controls.Add(this.splitContainerAls);
            this.panelAls.Location = new System.Drawing.Point(40, 135);
            this.panelAls.Name = "panelAls";
            this.panelAls.Size = new System.Drawing.Size(500, 298);
            this.panelAls.TabIndex = 3;
            // 
            // alsTestInstruction
            // 
            this.alsTestInstruction.AutoEllipsis = true;
            this.alsTestInstruction.Location = new System.Drawing.Point(0, 0);
            this.alsTestInstruction.Name = "alsTestInstruction";
            this.alsTestInstruction.Size = new System.Drawing.Size(500, 28);
            this.alsTestInstruction.TabIndex = 5;
            this.alsTestInstruction.Text = "alsTestInstruction";
            // 
            // splitContainerAls
            // 
            this.splitContainerAls.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerAls.Location = new System.Drawing.Point(0, 31);
            this.splitContainerAls.Name = "splitContainerAls";
            // 
            // splitContainerAls.Panel1
            // 
            this.splitContainerAls.Panel1.Controls.Add(this.alsTestPicture);
            // 
            // splitContainerAls.Panel2
            // 
            this.splitContainerAls.Panel2.Controls.Add(this.panelAlsResults);
            this.splitContainerAls.Size = new System.Drawing.Size(500, 267);
            this.splitContainerAls.SplitterDistance = 166;
            this.splitContainerAls.TabIndex = 4;
            // 
            // alsTestPicture
            // 
            this.alsTestPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.alsTestPicture.Image = global::Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorTest.Properties.Resources.braretix_als_instruction;
            this.alsTestPicture.InitialImage = null;
            this.alsTestPicture.Location = new System.Drawing.Point(0, 0);
            this.alsTestPicture.Name = "alsTestPicture";
            this.alsTestPicture.Size = new System.Drawing.Size(166, 267);
            this.alsTestPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.alsTestPicture.TabIndex = 4;
            this.alsTestPicture.TabStop = false;
            // 
            // reportedValueColorPanel
            // 
            this.reportedValueColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.reportedValueColorPanel.Location = new System.Drawing.Point(15, 102);
            this.reportedValueColorPanel.Name = "reportedValueColorPanel";
            this.reportedValueColorPanel.Size = new System.Drawing.Size(145, 34);
            this.reportedValueColorPanel.TabIndex = 8;
            // 
            // reportedValueLabel
            // 
            this.reportedValueLabel.AutoSize = true;
            this.reportedValueLabel.Location = new System.Drawing.Point(92, 67);
            this.reportedValueLabel.Name = "reportedValueLabel";
            this.reportedValueLabel.Size = new System.Drawing.Size(0, 13);
            this.reportedValueLabel.TabIndex = 7;
            // 
            // reportedValueHeader
            // 
            this.reportedValueHeader.AutoSize = true;
            this.reportedValueHeader.Location = new System.Drawing.Point(12, 67);
            this.reportedValueHeader.Name = "reportedValueHeader";
            this.reportedValueHeader.Size = new System.Drawing.Size(77, 13);
            this.reportedValueHeader.TabIndex = 6;
            this.reportedValueHeader.Text = "Light intensity: ";
            // 
            // BraretixAmbientLightSensorTestView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BraretixAmbientLightSensorTestView";
            this.Size = new System.Drawing.Size(580, 569);
            this.panel1.ResumeLayout(false);
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.plugInOverview1.ResumeLayout(false);
            this.plugInOverview1.PerformLayout();
            this.panelAlsResults.ResumeLayout(false);
            this.panelAlsResults.PerformLayout();
            this.panelAls.ResumeLayout(false);
            this.splitContainerAls.Panel1.ResumeLayout(false);
            this.splitContainerAls.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAls)).EndInit();
            this.splitContainerAls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alsTestPicture)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Nokia.CareSuite.UI.Controls.CareSuiteButton readButton;
        private UI.Controls.PlugInOverview plugInOverview1;
        private System.Windows.Forms.Panel panelAlsResults;
        private System.Windows.Forms.Panel panelAls;
        private System.Windows.Forms.SplitContainer splitContainerAls;
        private System.Windows.Forms.PictureBox alsTestPicture;
        private System.Windows.Forms.Label alsTestInstruction;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label sensorIdLabel;
        private Nokia.CareSuite.UI.Controls.CareSuitePanel reportedValueColorPanel;
        private System.Windows.Forms.Label reportedValueLabel;
        private System.Windows.Forms.Label reportedValueHeader;
    }
}
