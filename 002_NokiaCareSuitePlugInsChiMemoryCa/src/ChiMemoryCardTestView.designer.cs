namespace Nokia.CareSuite.PlugIns.ChiMemoryCardTest
{
    sealed partial class ChiMemoryCardTestView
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
            this.plugInOverview = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.panelCard = new System.Windows.Forms.Panel();
            this.labelCardSwitchStatusHeader = new System.Windows.Forms.Label();
            this.labelCardTestStatusHeader = new System.Windows.Forms.Label();
            this.labelCardSwitchStatus = new System.Windows.Forms.Label();
            this.buttonRead = new System.Windows.Forms.Button();
            this.labelCardTestStatus = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.plugInOverview.SuspendLayout();
            this.panelCard.SuspendLayout();
            this.SuspendLayout();

            this.panel1.Controls.Add(this.panelCard);
            this.panel1.Controls.Add(this.plugInOverview);
            this.panel1.Size = new System.Drawing.Size(427, 417);

            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 445);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(427, 55);

            this.plugInOverview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.plugInOverview.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.plugInOverview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.Header.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview.Header.Enabled = true;
            this.plugInOverview.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.plugInOverview.Header.Height = 35;
            this.plugInOverview.Header.Image = null;
            this.plugInOverview.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.plugInOverview.Header.IsExpanded = true;
            this.plugInOverview.Header.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.plugInOverview.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.Header.Name = "SectionHeader";
            this.plugInOverview.Header.Size = new System.Drawing.Size(335, 35);
            this.plugInOverview.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.None;
            this.plugInOverview.Header.TabIndex = 0;
            this.plugInOverview.Header.Text = "Overview";
            this.plugInOverview.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.plugInOverview.Header.UseVisualStyleBackColor = true;
            this.plugInOverview.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.InternalPanel.Name = "InternalPanel";
            this.plugInOverview.InternalPanel.Size = new System.Drawing.Size(335, 88);
            this.plugInOverview.IsBusy = false;
            this.plugInOverview.IsExpanded = true;
            this.plugInOverview.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.Name = "plugInOverview";
            this.plugInOverview.NoteText = "careSuiteLabel1";
            this.plugInOverview.OverviewText = "careSuiteLabel1";
            this.plugInOverview.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.None;
            this.plugInOverview.Size = new System.Drawing.Size(335, 123);
            this.plugInOverview.TabIndex = 0;
            this.plugInOverview.WarningVisible = true;

            this.panelCard.Controls.Add(this.labelCardSwitchStatusHeader);
            this.panelCard.Controls.Add(this.labelCardTestStatusHeader);
            this.panelCard.Controls.Add(this.labelCardSwitchStatus);
            this.panelCard.Controls.Add(this.buttonRead);
            this.panelCard.Controls.Add(this.labelCardTestStatus);
            this.panelCard.Location = new System.Drawing.Point(40, 157);
            this.panelCard.Name = "panelCard";
            this.panelCard.Size = new System.Drawing.Size(335, 132);
            this.panelCard.TabIndex = 1;

            this.labelCardSwitchStatusHeader.AutoSize = true;
            this.labelCardSwitchStatusHeader.Location = new System.Drawing.Point(14, 13);
            this.labelCardSwitchStatusHeader.Name = "labelCardSwitchStatusHeader";
            this.labelCardSwitchStatusHeader.Size = new System.Drawing.Size(137, 13);
            this.labelCardSwitchStatusHeader.TabIndex = 4;
            this.labelCardSwitchStatusHeader.Text = "Memory card switch check:";

            this.labelCardTestStatusHeader.AutoSize = true;
            this.labelCardTestStatusHeader.Location = new System.Drawing.Point(14, 42);
            this.labelCardTestStatusHeader.Name = "labelCardTestStatusHeader";
            this.labelCardTestStatusHeader.Size = new System.Drawing.Size(91, 13);
            this.labelCardTestStatusHeader.TabIndex = 3;
            this.labelCardTestStatusHeader.Text = "Memory card test:";

            this.labelCardSwitchStatus.AutoSize = true;
            this.labelCardSwitchStatus.Location = new System.Drawing.Point(167, 13);
            this.labelCardSwitchStatus.Name = "labelCardSwitchStatus";
            this.labelCardSwitchStatus.Size = new System.Drawing.Size(128, 13);
            this.labelCardSwitchStatus.TabIndex = 2;
            this.labelCardSwitchStatus.Text = "MemoryCardSwitchStatus";

            this.buttonRead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRead.Location = new System.Drawing.Point(245, 91);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new System.Drawing.Size(75, 23);
            this.buttonRead.TabIndex = 1;
            this.buttonRead.Text = "Read";
            this.buttonRead.UseVisualStyleBackColor = true;

            this.labelCardTestStatus.AutoSize = true;
            this.labelCardTestStatus.Location = new System.Drawing.Point(167, 42);
            this.labelCardTestStatus.Name = "labelCardTestStatus";
            this.labelCardTestStatus.Size = new System.Drawing.Size(117, 13);
            this.labelCardTestStatus.TabIndex = 0;
            this.labelCardTestStatus.Text = "MemoryCardTestStatus";

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ChiMemoryCardTestView";
            this.Size = new System.Drawing.Size(427, 500);
            this.panel1.ResumeLayout(false);
            this.plugInOverview.ResumeLayout(false);
            this.panelCard.ResumeLayout(false);
            this.panelCard.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private Nokia.CareSuite.UI.Controls.PlugInOverview plugInOverview;
        private System.Windows.Forms.Panel panelCard;
        private System.Windows.Forms.Label labelCardTestStatusHeader;
        private System.Windows.Forms.Label labelCardSwitchStatus;
        private System.Windows.Forms.Button buttonRead;
        private System.Windows.Forms.Label labelCardTestStatus;
        private System.Windows.Forms.Label labelCardSwitchStatusHeader;
    }
}
