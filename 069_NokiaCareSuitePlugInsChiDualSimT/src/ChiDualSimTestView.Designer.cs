namespace Nokia.CareSuite.PlugIns.ChiDualSimTest
{
	public sealed partial class ChiDualSimTestView
	{
		private System.ComponentModel.IContainer components = null;
		private Nokia.CareSuite.UI.Controls.PlugInOverview plugInOverview1;
		private System.Windows.Forms.Panel panelSim;
		private System.Windows.Forms.Label labelCardSwitchStatusHeader;
		private System.Windows.Forms.Label labelCardTestStatusHeader;
		private System.Windows.Forms.Label labelCardPresenceStatus;
		private System.Windows.Forms.Button buttonRead;
		private System.Windows.Forms.Label labelCardTestStatus;
		private System.Windows.Forms.Label labelCardSwitchStatusHeader2;
		private System.Windows.Forms.Label labelCardTestStatusHeader2;
		private System.Windows.Forms.Label labelCardPresenceStatus2;
		private System.Windows.Forms.Label labelCardTestStatus2;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.plugInOverview1 = new Nokia.CareSuite.UI.Controls.PlugInOverview();
			this.panelSim = new System.Windows.Forms.Panel();
			this.labelCardSwitchStatusHeader2 = new System.Windows.Forms.Label();
			this.labelCardTestStatusHeader2 = new System.Windows.Forms.Label();
			this.labelCardPresenceStatus2 = new System.Windows.Forms.Label();
			this.labelCardTestStatus2 = new System.Windows.Forms.Label();
			this.labelCardSwitchStatusHeader = new System.Windows.Forms.Label();
			this.labelCardTestStatusHeader = new System.Windows.Forms.Label();
			this.labelCardPresenceStatus = new System.Windows.Forms.Label();
			this.buttonRead = new System.Windows.Forms.Button();
			this.labelCardTestStatus = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.plugInOverview1.SuspendLayout();
			this.panelSim.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panelSim);
			this.panel1.Controls.Add(this.plugInOverview1);
			this.panel1.Size = new System.Drawing.Size(427, 417);
			// 
			// careSuiteButtonPanel
			// 
			this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 445);
			this.careSuiteButtonPanel.Size = new System.Drawing.Size(427, 55);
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
			this.plugInOverview1.Header.Size = new System.Drawing.Size(335, 35);
			this.plugInOverview1.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Default;
			this.plugInOverview1.Header.TabIndex = 0;
			this.plugInOverview1.Header.Text = "Overview";
			this.plugInOverview1.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.plugInOverview1.Header.UseVisualStyleBackColor = true;
			this.plugInOverview1.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.plugInOverview1.InternalPanel.BackColor = System.Drawing.Color.Transparent;
			this.plugInOverview1.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
			this.plugInOverview1.InternalPanel.Name = "InternalPanel";
			this.plugInOverview1.InternalPanel.Size = new System.Drawing.Size(335, 88);
			this.plugInOverview1.IsBusy = false;
			this.plugInOverview1.IsExpanded = true;
			this.plugInOverview1.Location = new System.Drawing.Point(40, 30);
			this.plugInOverview1.Margin = new System.Windows.Forms.Padding(0);
			this.plugInOverview1.Name = "plugInOverview1";
			this.plugInOverview1.NoteText = "careSuiteLabel1";
			this.plugInOverview1.OverviewText = "careSuiteLabel1";
			this.plugInOverview1.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Default;
			this.plugInOverview1.Size = new System.Drawing.Size(335, 123);
			this.plugInOverview1.TabIndex = 0;
			this.plugInOverview1.WarningVisible = true;
			// 
			// panelSim
			// 
			this.panelSim.Controls.Add(this.labelCardSwitchStatusHeader2);
			this.panelSim.Controls.Add(this.labelCardTestStatusHeader2);
			this.panelSim.Controls.Add(this.labelCardPresenceStatus2);
			this.panelSim.Controls.Add(this.labelCardTestStatus2);
			this.panelSim.Controls.Add(this.labelCardSwitchStatusHeader);
			this.panelSim.Controls.Add(this.labelCardTestStatusHeader);
			this.panelSim.Controls.Add(this.labelCardPresenceStatus);
			this.panelSim.Controls.Add(this.buttonRead);
			this.panelSim.Controls.Add(this.labelCardTestStatus);
			this.panelSim.Location = new System.Drawing.Point(40, 157);
			this.panelSim.Name = "panelSim";
			this.panelSim.Size = new System.Drawing.Size(335, 227);
			this.panelSim.TabIndex = 1;
			// 
			// labelCardSwitchStatusHeader2
			// 
			this.labelCardSwitchStatusHeader2.AutoSize = true;
			this.labelCardSwitchStatusHeader2.Location = new System.Drawing.Point(14, 93);
			this.labelCardSwitchStatusHeader2.Name = "labelCardSwitchStatusHeader2";
			this.labelCardSwitchStatusHeader2.Size = new System.Drawing.Size(142, 13);
			this.labelCardSwitchStatusHeader2.TabIndex = 13;
			this.labelCardSwitchStatusHeader2.Text = "SIM card 2 presence check:";
			// 
			// labelCardTestStatusHeader2
			// 
			this.labelCardTestStatusHeader2.AutoSize = true;
			this.labelCardTestStatusHeader2.Location = new System.Drawing.Point(14, 36);
			this.labelCardTestStatusHeader2.Name = "labelCardTestStatusHeader2";
			this.labelCardTestStatusHeader2.Size = new System.Drawing.Size(82, 13);
			this.labelCardTestStatusHeader2.TabIndex = 12;
			this.labelCardTestStatusHeader2.Text = "SIM card 2 test:";
			// 
			// labelCardPresenceStatus2
			// 
			this.labelCardPresenceStatus2.AutoSize = true;
			this.labelCardPresenceStatus2.Location = new System.Drawing.Point(167, 93);
			this.labelCardPresenceStatus2.Name = "labelCardPresenceStatus2";
			this.labelCardPresenceStatus2.Size = new System.Drawing.Size(108, 13);
			this.labelCardPresenceStatus2.TabIndex = 11;
			this.labelCardPresenceStatus2.Text = "SimCardSwitchStatus";
			// 
			// labelCardTestStatus2
			// 
			this.labelCardTestStatus2.AutoSize = true;
			this.labelCardTestStatus2.Location = new System.Drawing.Point(167, 36);
			this.labelCardTestStatus2.Name = "labelCardTestStatus2";
			this.labelCardTestStatus2.Size = new System.Drawing.Size(97, 13);
			this.labelCardTestStatus2.TabIndex = 10;
			this.labelCardTestStatus2.Text = "SimCardTestStatus";
			// 
			// labelCardSwitchStatusHeader
			// 
			this.labelCardSwitchStatusHeader.AutoSize = true;
			this.labelCardSwitchStatusHeader.Location = new System.Drawing.Point(14, 75);
			this.labelCardSwitchStatusHeader.Name = "labelCardSwitchStatusHeader";
			this.labelCardSwitchStatusHeader.Size = new System.Drawing.Size(142, 13);
			this.labelCardSwitchStatusHeader.TabIndex = 9;
			this.labelCardSwitchStatusHeader.Text = "SIM card 1 presence check:";
			// 
			// labelCardTestStatusHeader
			// 
			this.labelCardTestStatusHeader.AutoSize = true;
			this.labelCardTestStatusHeader.Location = new System.Drawing.Point(14, 18);
			this.labelCardTestStatusHeader.Name = "labelCardTestStatusHeader";
			this.labelCardTestStatusHeader.Size = new System.Drawing.Size(82, 13);
			this.labelCardTestStatusHeader.TabIndex = 8;
			this.labelCardTestStatusHeader.Text = "SIM card 1 test:";
			// 
			// labelCardPresenceStatus
			// 
			this.labelCardPresenceStatus.AutoSize = true;
			this.labelCardPresenceStatus.Location = new System.Drawing.Point(167, 75);
			this.labelCardPresenceStatus.Name = "labelCardPresenceStatus";
			this.labelCardPresenceStatus.Size = new System.Drawing.Size(108, 13);
			this.labelCardPresenceStatus.TabIndex = 7;
			this.labelCardPresenceStatus.Text = "SimCardSwitchStatus";
			// 
			// buttonRead
			// 
			this.buttonRead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonRead.Location = new System.Drawing.Point(245, 193);
			this.buttonRead.Name = "buttonRead";
			this.buttonRead.Size = new System.Drawing.Size(75, 23);
			this.buttonRead.TabIndex = 6;
			this.buttonRead.Text = "Read";
			this.buttonRead.UseVisualStyleBackColor = true;
			// 
			// labelCardTestStatus
			// 
			this.labelCardTestStatus.AutoSize = true;
			this.labelCardTestStatus.Location = new System.Drawing.Point(167, 18);
			this.labelCardTestStatus.Name = "labelCardTestStatus";
			this.labelCardTestStatus.Size = new System.Drawing.Size(97, 13);
			this.labelCardTestStatus.TabIndex = 5;
			this.labelCardTestStatus.Text = "SimCardTestStatus";
			// 
			// ChiDualSimTestView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ChiDualSimTestView";
			this.Size = new System.Drawing.Size(427, 500);
			this.panel1.ResumeLayout(false);
			this.plugInOverview1.ResumeLayout(false);
			this.panelSim.ResumeLayout(false);
			this.panelSim.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
