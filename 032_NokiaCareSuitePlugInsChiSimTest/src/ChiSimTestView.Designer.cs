namespace Nokia.CareSuite.PlugIns.ChiSimTest
{
	public sealed partial class ChiSimTestView
	{
		private System.ComponentModel.IContainer components;
		private Nokia.CareSuite.UI.Controls.PlugInOverview plugInOverview1;
		private System.Windows.Forms.Panel panelSim;
		private System.Windows.Forms.Label labelCardSwitchStatusHeader;
		private System.Windows.Forms.Label labelCardTestStatusHeader;
		private System.Windows.Forms.Label labelCardPresenceStatus;
		private System.Windows.Forms.Button buttonRead;
		private System.Windows.Forms.Label labelCardTestStatus;

		private void InitializeComponent()
		{
			this.plugInOverview1 = new Nokia.CareSuite.UI.Controls.PlugInOverview();
			this.panelSim = new System.Windows.Forms.Panel();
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
			this.plugInOverview1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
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
			this.plugInOverview1.Header.LineColor = System.Drawing.Color.FromArgb(50, 0, 0, 0);
			this.plugInOverview1.Header.Location = new System.Drawing.Point(0, 0);
			this.plugInOverview1.Header.Margin = new System.Windows.Forms.Padding(0);
			this.plugInOverview1.Header.Name = "SectionHeader";
			this.plugInOverview1.Header.Size = new System.Drawing.Size(335, 35);
			this.plugInOverview1.Header.Style = default(Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle);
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
			this.plugInOverview1.SectionStyle = default(Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle);
			this.plugInOverview1.Size = new System.Drawing.Size(335, 123);
			this.plugInOverview1.TabIndex = 0;
			this.plugInOverview1.WarningVisible = true;
			// 
			// panelSim
			// 
			this.panelSim.Controls.Add(this.labelCardSwitchStatusHeader);
			this.panelSim.Controls.Add(this.labelCardTestStatusHeader);
			this.panelSim.Controls.Add(this.labelCardPresenceStatus);
			this.panelSim.Controls.Add(this.buttonRead);
			this.panelSim.Controls.Add(this.labelCardTestStatus);
			this.panelSim.Location = new System.Drawing.Point(40, 157);
			this.panelSim.Name = "panelSim";
			this.panelSim.Size = new System.Drawing.Size(335, 132);
			this.panelSim.TabIndex = 1;
			// 
			// labelCardSwitchStatusHeader
			// 
			this.labelCardSwitchStatusHeader.AutoSize = true;
			this.labelCardSwitchStatusHeader.Location = new System.Drawing.Point(14, 16);
			this.labelCardSwitchStatusHeader.Name = "labelCardSwitchStatusHeader";
			this.labelCardSwitchStatusHeader.Size = new System.Drawing.Size(137, 13);
			this.labelCardSwitchStatusHeader.TabIndex = 9;
			this.labelCardSwitchStatusHeader.Text = "SIM card presence check:";
			// 
			// labelCardTestStatusHeader
			// 
			this.labelCardTestStatusHeader.AutoSize = true;
			this.labelCardTestStatusHeader.Location = new System.Drawing.Point(14, 45);
			this.labelCardTestStatusHeader.Name = "labelCardTestStatusHeader";
			this.labelCardTestStatusHeader.Size = new System.Drawing.Size(91, 13);
			this.labelCardTestStatusHeader.TabIndex = 8;
			this.labelCardTestStatusHeader.Text = "SIM card test:";
			// 
			// labelCardPresenceStatus
			// 
			this.labelCardPresenceStatus.AutoSize = true;
			this.labelCardPresenceStatus.Location = new System.Drawing.Point(167, 16);
			this.labelCardPresenceStatus.Name = "labelCardPresenceStatus";
			this.labelCardPresenceStatus.Size = new System.Drawing.Size(128, 13);
			this.labelCardPresenceStatus.TabIndex = 7;
			this.labelCardPresenceStatus.Text = "SimCardSwitchStatus";
			// 
			// buttonRead
			// 
			this.buttonRead.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonRead.Location = new System.Drawing.Point(245, 94);
			this.buttonRead.Name = "buttonRead";
			this.buttonRead.Size = new System.Drawing.Size(75, 23);
			this.buttonRead.TabIndex = 6;
			this.buttonRead.Text = "Read";
			this.buttonRead.UseVisualStyleBackColor = true;
			// 
			// labelCardTestStatus
			// 
			this.labelCardTestStatus.AutoSize = true;
			this.labelCardTestStatus.Location = new System.Drawing.Point(167, 45);
			this.labelCardTestStatus.Name = "labelCardTestStatus";
			this.labelCardTestStatus.Size = new System.Drawing.Size(117, 13);
			this.labelCardTestStatus.TabIndex = 5;
			this.labelCardTestStatus.Text = "SimCardTestStatus";
			// 
			// ChiSimTestView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ChiSimTestView";
			this.Size = new System.Drawing.Size(427, 500);
			this.panel1.ResumeLayout(false);
			this.plugInOverview1.ResumeLayout(false);
			this.panelSim.ResumeLayout(false);
			this.panelSim.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
