using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Plugin;

namespace Nokia.CareSuite.PlugIns.GammaIntegrityCheck {
    
    partial class GammaIntegrityCheckView {
        
        private System.ComponentModel.IContainer components = null;
        private CareSuiteButton startButton;
        private Nokia.CareSuite.UI.Controls.PlugInOverview PlugInOverview;
        private Nokia.CareSuite.UI.Controls.CustomPluginProperties pluginProperties;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelResult;
        private Section detailResultSection;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.RichTextBox richTextBox1;

        private void InitializeComponent()
        {
            this.startButton = new CareSuiteButton();
            this.PlugInOverview = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.pluginProperties = new Nokia.CareSuite.UI.Controls.CustomPluginProperties();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelResult = new System.Windows.Forms.Label();
            this.detailResultSection = new Section();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.panel1.SuspendLayout();
            this.careSuiteButtonPanel.SuspendLayout();
            this.PlugInOverview.SuspendLayout();
            this.pluginProperties.ControlsContainer.SuspendLayout();
            this.pluginProperties.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.detailResultSection.InternalPanel.SuspendLayout();
            this.detailResultSection.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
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
            this.PlugInOverview.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.InnerArea;
            this.PlugInOverview.Header.TabIndex = 0;
            this.PlugInOverview.Header.Text = "Overview";
            this.PlugInOverview.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.PlugInOverview.Header.UseVisualStyleBackColor = true;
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
            this.PlugInOverview.NoteText = "NOTE: Please, disconnect all other devices.";
            this.PlugInOverview.OverviewText = "This feature performs operating system integrity test.";
            this.PlugInOverview.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.InnerArea;
            this.PlugInOverview.Size = new System.Drawing.Size(560, 122);
            this.PlugInOverview.TabIndex = 1;
            this.PlugInOverview.WarningVisible = true;
            // 
            // pluginProperties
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
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelResult, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.detailResultSection, 1, 1);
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
            this.pictureBox1.Image = global::Nokia.CareSuite.PlugIns.GammaIntegrityCheck.Properties.Resources.success_32;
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
            // detailResultSection
            // 
            this.detailResultSection.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.detailResultSection.BackColor = System.Drawing.Color.Transparent;
            this.detailResultSection.Dock = System.Windows.Forms.DockStyle.Top;
            this.detailResultSection.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.detailResultSection.Header.BackColor = System.Drawing.Color.Transparent;
            this.detailResultSection.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.detailResultSection.Header.Enabled = true;
            this.detailResultSection.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.detailResultSection.Header.Height = 26;
            this.detailResultSection.Header.Image = null;
            this.detailResultSection.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.detailResultSection.Header.IsExpanded = false;
            this.detailResultSection.Header.LineColor = System.Drawing.Color.Black;
            this.detailResultSection.Header.Location = new System.Drawing.Point(0, 0);
            this.detailResultSection.Header.Margin = new System.Windows.Forms.Padding(0);
            this.detailResultSection.Header.Name = "SectionHeader";
            this.detailResultSection.Header.Size = new System.Drawing.Size(508, 26);
            this.detailResultSection.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Collapsable;
            this.detailResultSection.Header.TabIndex = 0;
            this.detailResultSection.Header.Text = "Details:";
            this.detailResultSection.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.detailResultSection.Header.UseVisualStyleBackColor = false;
            this.detailResultSection.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.detailResultSection.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.detailResultSection.InternalPanel.Controls.Add(this.tableLayoutPanel2);
            this.detailResultSection.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.detailResultSection.InternalPanel.Name = "InternalPanel";
            this.detailResultSection.InternalPanel.Size = new System.Drawing.Size(508, 0);
            this.detailResultSection.IsBusy = false;
            this.detailResultSection.IsExpanded = false;
            this.detailResultSection.Location = new System.Drawing.Point(49, 49);
            this.detailResultSection.Name = "detailResultSection";
            this.detailResultSection.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Collapsable;
            this.detailResultSection.Size = new System.Drawing.Size(508, 26);
            this.detailResultSection.TabIndex = 2;
            this.detailResultSection.ExpandedChanged += new System.EventHandler<Nokia.CareSuite.UI.Controls.Buttons.ExpandedChangedEventArgs>(this.HandleSectionExpandedChanged);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Controls.Add(this.richTextBox1, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(508, 0);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // richTextBox1
            // 
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(3, 3);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(502, 1);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "some result";
            // 
            // GammaIntegrityCheckView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GammaIntegrityCheckView";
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
            this.detailResultSection.InternalPanel.ResumeLayout(false);
            this.detailResultSection.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
