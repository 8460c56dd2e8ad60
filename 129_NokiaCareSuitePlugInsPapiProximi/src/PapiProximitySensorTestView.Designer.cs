namespace Nokia.CareSuite.PlugIns.PapiProximitySensorTest
{
    partial class PapiProximitySensorTestView
    {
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
            this.panelProximityResults = new System.Windows.Forms.Panel();
            this.pictureSensorStatus = new System.Windows.Forms.PictureBox();
            this.labelSensorStatus = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelProximity = new System.Windows.Forms.Panel();
            this.proximityTestInstruction = new System.Windows.Forms.Label();
            this.splitContainerProximity = new System.Windows.Forms.SplitContainer();
            this.proximityTestPicture = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.careSuiteButtonPanel.SuspendLayout();
            this.plugInOverview1.SuspendLayout();
            this.panelProximityResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSensorStatus)).BeginInit();
            this.panelProximity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerProximity)).BeginInit();
            this.splitContainerProximity.Panel1.SuspendLayout();
            this.splitContainerProximity.Panel2.SuspendLayout();
            this.splitContainerProximity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proximityTestPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelProximity);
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
            // 
            // plugInOverview1.Header
            // 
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
            this.plugInOverview1.InternalPanel.Size = new System.Drawing.Size(500, 67);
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
            // panelProximityResults
            // 
            this.panelProximityResults.Controls.Add(this.pictureSensorStatus);
            this.panelProximityResults.Controls.Add(this.labelSensorStatus);
            this.panelProximityResults.Controls.Add(this.label1);
            this.panelProximityResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelProximityResults.Location = new System.Drawing.Point(0, 0);
            this.panelProximityResults.Margin = new System.Windows.Forms.Padding(0);
            this.panelProximityResults.Name = "panelProximityResults";
            this.panelProximityResults.Size = new System.Drawing.Size(330, 366);
            this.panelProximityResults.TabIndex = 2;
            // 
            // pictureSensorStatus
            // 
            this.pictureSensorStatus.Image = global::Nokia.CareSuite.PlugIns.PapiProximitySensorTest.Properties.Resources.proximitysensor_uncovered;
            this.pictureSensorStatus.InitialImage = null;
            this.pictureSensorStatus.Location = new System.Drawing.Point(172, 41);
            this.pictureSensorStatus.Name = "pictureSensorStatus";
            this.pictureSensorStatus.Size = new System.Drawing.Size(50, 50);
            this.pictureSensorStatus.TabIndex = 2;
            this.pictureSensorStatus.TabStop = false;
            // 
            // labelSensorStatus
            // 
            this.labelSensorStatus.AutoSize = true;
            this.labelSensorStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelSensorStatus.Location = new System.Drawing.Point(89, 50);
            this.labelSensorStatus.Name = "labelSensorStatus";
            this.labelSensorStatus.Size = new System.Drawing.Size(11, 13);
            this.labelSensorStatus.TabIndex = 1;
            this.labelSensorStatus.Text = "-";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Sensor status";
            // 
            // panelProximity
            // 
            this.panelProximity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelProximity.Controls.Add(this.proximityTestInstruction);
            this.panelProximity.Controls.Add(this.splitContainerProximity);
            this.panelProximity.Location = new System.Drawing.Point(40, 135);
            this.panelProximity.Name = "panelProximity";
            this.panelProximity.Size = new System.Drawing.Size(500, 298);
            this.panelProximity.TabIndex = 3;
            // 
            // proximityTestInstruction
            // 
            this.proximityTestInstruction.AutoEllipsis = true;
            this.proximityTestInstruction.Location = new System.Drawing.Point(0, 0);
            this.proximityTestInstruction.Name = "proximityTestInstruction";
            this.proximityTestInstruction.Size = new System.Drawing.Size(500, 28);
            this.proximityTestInstruction.TabIndex = 5;
            this.proximityTestInstruction.Text = "proximityTestInstruction";
            // 
            // splitContainerProximity
            // 
            this.splitContainerProximity.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerProximity.Location = new System.Drawing.Point(0, 31);
            this.splitContainerProximity.Name = "splitContainerProximity";
            // 
            // splitContainerProximity.Panel1
            // 
            this.splitContainerProximity.Panel1.Controls.Add(this.proximityTestPicture);
            // 
            // splitContainerProximity.Panel2
            // 
            this.splitContainerProximity.Panel2.Controls.Add(this.panelProximityResults);
            this.splitContainerProximity.Size = new System.Drawing.Size(500, 366);
            this.splitContainerProximity.SplitterDistance = 166;
            this.splitContainerProximity.TabIndex = 4;

            // 
            // proximityTestPicture
            // 
            this.proximityTestPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.proximityTestPicture.Image = global::Nokia.CareSuite.PlugIns.PapiProximitySensorTest.Properties.Resources.papi_proximity_sensor_instruction;
            this.proximityTestPicture.InitialImage = null;
            this.proximityTestPicture.Location = new System.Drawing.Point(0, 0);
            this.proximityTestPicture.Name = "proximityTestPicture";
            this.proximityTestPicture.Size = new System.Drawing.Size(166, 366);
            this.proximityTestPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.proximityTestPicture.TabIndex = 4;
            this.proximityTestPicture.TabStop = false;

            // 
            // PapiProximitySensorTestView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PapiProximitySensorTestView";
            this.Size = new System.Drawing.Size(580, 569);
            this.panel1.ResumeLayout(false);
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.plugInOverview1.ResumeLayout(false);
            this.panelProximityResults.ResumeLayout(false);
            this.panelProximityResults.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSensorStatus)).EndInit();
            this.panelProximity.ResumeLayout(false);
            this.splitContainerProximity.Panel1.ResumeLayout(false);
            this.splitContainerProximity.Panel1.PerformLayout();
            this.splitContainerProximity.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerProximity)).EndInit();
            this.splitContainerProximity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.proximityTestPicture)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private UI.Controls.CareSuiteButton readButton;
        private UI.Controls.PlugInOverview plugInOverview1;
        private System.Windows.Forms.Panel panelProximityResults;
        private System.Windows.Forms.Panel panelProximity;
        private System.Windows.Forms.SplitContainer splitContainerProximity;
        private System.Windows.Forms.PictureBox proximityTestPicture;
        private System.Windows.Forms.Label proximityTestInstruction;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureSensorStatus;
        private System.Windows.Forms.Label labelSensorStatus;
    }
}
