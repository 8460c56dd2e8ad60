namespace Nokia.CareSuite.PlugIns.DeltaIntegrityCheck
{
    partial class DeltaIntegrityCheckView
    {
        private System.ComponentModel.IContainer components = null;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton startButton;
        private UI.Controls.PlugInOverview PlugInOverview;
        private UI.Controls.CustomPluginProperties pluginProperties;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelResult;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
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
            this.startButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.PlugInOverview = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.pluginProperties = new Nokia.CareSuite.UI.Controls.CustomPluginProperties();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelResult = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.careSuiteButtonPanel.SuspendLayout();
            this.PlugInOverview.SuspendLayout();
            this.pluginProperties.ControlsContainer.SuspendLayout();
            this.pluginProperties.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pluginProperties);
            this.panel1.Controls.Add(this.PlugInOverview);
            this.panel1.Size = new System.Drawing.Size(640, 397);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add(this.startButton);
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 425);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(640, 55);
            // 
            // startButton
            // 
            this.startButton.BackColor = System.Drawing.Color.Transparent;
            this.startButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.startButton.Enabled = false;
            this.startButton.ImageDocked = true;
            this.startButton.Location = new System.Drawing.Point(536, 10);
            this.startButton.Name = "startButton";
            this.startButton.Size = new System.Drawing.Size(94, 35);
            this.startButton.TabIndex = 0;
            this.startButton.Text = "&Start";
            this.startButton.UseVisualStyleBackColor = true;
            this.startButton.Visible = false;
            this.startButton.Click += new System.EventHandler(this.HandleRefurbishButtonClick);
            // 
            // PlugInOverview
            // 
            this.PlugInOverview.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.PlugInOverview.AutoSize = true;
            this.PlugInOverview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PlugInOverview.BackColor = System.Drawing.Color.Transparent;
            this.PlugInOverview.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // PlugInOverview.Header
            // 
            this.PlugInOverview.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PlugInOverview.Header.BackColor = System.Drawing.Color.Transparent;
            this.PlugInOverview.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.PlugInOverview.Header.Enabled = true;
            this.PlugInOverview.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.PlugInOverview.Header.Height = 35;
            this.PlugInOverview.Header.Image = null;
            this.PlugInOverview.Header.IsExpanded = true;
            this.PlugInOverview.Header.LineColor = System.Drawing.Color.Black;
            this.PlugInOverview.Header.Location = new System.Drawing.Point(0, 0);
            this.PlugInOverview.Header.Margin = new System.Windows.Forms.Padding(0);
            this.PlugInOverview.Header.Name = "SectionHeader";
            this.PlugInOverview.Header.Size = new System.Drawing.Size(560, 35);
            this.PlugInOverview.Header.Style = CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Default;
            this.PlugInOverview.Header.TabIndex = 0;
            this.PlugInOverview.Header.Text = "Overview";
            this.PlugInOverview.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.PlugInOverview.Header.UseVisualStyleBackColor = true;
            // 
            // InternalPanel
            // 
            this.PlugInOverview.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PlugInOverview.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.PlugInOverview.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.PlugInOverview.InternalPanel.Name = "InternalPanel";
            this.PlugInOverview.InternalPanel.Size = new System.Drawing.Size(560, 87);
            this.PlugInOverview.IsBusy = false;
            this.PlugInOverview.IsExpanded = true;
            this.PlugInOverview.Location = new System.Drawing.Point(40, 30);
            this.PlugInOverview.Margin = new System.Windows.Forms.Padding(0);
            this.PlugInOverview.Name = "PlugInOverview";
            this.PlugInOverview.NoteText = global::Nokia.CareSuite.PlugIns.DeltaIntegrityCheck.Properties.Resources.PluginNoteText;
            this.PlugInOverview.OverviewText = global::Nokia.CareSuite.PlugIns.DeltaIntegrityCheck.Properties.Resources.PluginOverviewText;
            this.PlugInOverview.SectionStyle = CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Default;
            this.PlugInOverview.Size = new System.Drawing.Size(560, 122);
            this.PlugInOverview.TabIndex = 1;
            this.PlugInOverview.WarningVisible = true;
            // 
            // pluginProperties.ControlsContainer
            // 
            this.pluginProperties.ControlsContainer.Controls.Add(this.tableLayoutPanel1);
            this.pluginProperties.ControlsContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pluginProperties.ControlsContainer.Location = new System.Drawing.Point(0, 31);
            this.pluginProperties.ControlsContainer.Name = "ControlsContainer";
            this.pluginProperties.ControlsContainer.Size = new System.Drawing.Size(560, 184);
            this.pluginProperties.ControlsContainer.TabIndex = 1;
            this.pluginProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pluginProperties.Location = new System.Drawing.Point(40, 152);
            this.pluginProperties.Name = "pluginProperties";
            this.pluginProperties.Size = new System.Drawing.Size(560, 215);
            this.pluginProperties.TabIndex = 2;
            this.pluginProperties.Text = "Test Result";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelResult, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(560, 184);
            this.tableLayoutPanel1.TabIndex = 7;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pictureBox1.Image = global::Nokia.CareSuite.PlugIns.DeltaIntegrityCheck.Properties.Resources.success_32;
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(40, 40);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // labelResult
            // 
            this.labelResult.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelResult.AutoSize = true;
            this.labelResult.Location = new System.Drawing.Point(49, 16);
            this.labelResult.Name = "labelResult";
            this.labelResult.Size = new System.Drawing.Size(42, 13);
            this.labelResult.TabIndex = 1;
            this.labelResult.Text = "Passed";
            // 
            // DeltaIntegrityCheckView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DeltaIntegrityCheckView";
            this.Size = new System.Drawing.Size(640, 480);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.PlugInOverview.ResumeLayout(false);
            this.PlugInOverview.PerformLayout();
            this.pluginProperties.ControlsContainer.ResumeLayout(false);
            this.pluginProperties.ControlsContainer.PerformLayout();
            this.pluginProperties.ResumeLayout(false);
            this.pluginProperties.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
