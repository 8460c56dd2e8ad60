using Nokia.CareSuite.PlugIns.PelravikIdentityReader.Properties;
using Nokia.CareSuite.UI.Controls;

namespace Nokia.CareSuite.PlugIns.PelravikIdentityReader
{
    partial class PelravikIdentityReaderView
    {
        private void InitializeComponent()
        {
            this.plugInOverview1 = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.panelIdentityReader = new System.Windows.Forms.Panel();
            this.buttonPath = new CareSuiteButton();            
            this.textBoxPath = new System.Windows.Forms.TextBox();
            this.labelPath = new System.Windows.Forms.Label();
            this.buttonSave = new CareSuiteButton();
            this.buttonRead = new CareSuiteButton();
            this.labelImeiResult = new System.Windows.Forms.Label();
            this.labelHwIdResult = new System.Windows.Forms.Label();
            this.labelPsnResult = new System.Windows.Forms.Label();
            this.labelImei = new System.Windows.Forms.Label();
            this.labelHwId = new System.Windows.Forms.Label();
            this.labelPsn = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.plugInOverview1.SuspendLayout();
            this.panelIdentityReader.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelIdentityReader);
            this.panel1.Controls.Add(this.plugInOverview1);
            this.panel1.Size = new System.Drawing.Size(427, 497);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 525);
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
            this.plugInOverview1.Header.Size = new System.Drawing.Size(442, 35);
            this.plugInOverview1.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.CareSuiteFeatureHeader;
            this.plugInOverview1.Header.TabIndex = 0;
            this.plugInOverview1.Header.Text = "Overview";
            this.plugInOverview1.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.plugInOverview1.Header.UseVisualStyleBackColor = true;
            this.plugInOverview1.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.InternalPanel.Name = "InternalPanel";
            this.plugInOverview1.InternalPanel.Size = new System.Drawing.Size(442, 88);
            this.plugInOverview1.IsBusy = false;
            this.plugInOverview1.IsExpanded = true;
            this.plugInOverview1.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview1.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Name = "plugInOverview1";
            this.plugInOverview1.NoteText = "careSuiteLabel1";
            this.plugInOverview1.OverviewText = "careSuiteLabel1";
            this.plugInOverview1.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.CareSuiteFeatureHeader;
            this.plugInOverview1.Size = new System.Drawing.Size(442, 123);
            this.plugInOverview1.TabIndex = 0;
            this.plugInOverview1.WarningVisible = true;
            // 
            // panelIdentityReader
            // 
            this.panelIdentityReader.Controls.Add(this.buttonPath);
            
            this.panelIdentityReader.Controls.Add(this.textBoxPath);
            this.panelIdentityReader.Controls.Add(this.labelPath);
            this.panelIdentityReader.Controls.Add(this.buttonSave);
            this.panelIdentityReader.Controls.Add(this.buttonRead);
            this.panelIdentityReader.Controls.Add(this.labelImeiResult);
            this.panelIdentityReader.Controls.Add(this.labelHwIdResult);
            this.panelIdentityReader.Controls.Add(this.labelPsnResult);
            this.panelIdentityReader.Controls.Add(this.labelImei);
            this.panelIdentityReader.Controls.Add(this.labelHwId);
            this.panelIdentityReader.Controls.Add(this.labelPsn);
            this.panelIdentityReader.Location = new System.Drawing.Point(40, 157);
            this.panelIdentityReader.Name = "panelIdentityReader";
            this.panelIdentityReader.Size = new System.Drawing.Size(442, 334);            
            this.panelIdentityReader.TabIndex = 1;
            // 
            // buttonPath
            // 
            this.buttonPath.BackColor = System.Drawing.Color.Transparent;
            this.buttonPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));            
            this.buttonPath.ImageDocked = true;
            this.buttonPath.Location = new System.Drawing.Point(319, 176);
            this.buttonPath.Name = "buttonPath";
            this.buttonPath.Size = new System.Drawing.Size(45, 21);
            this.buttonPath.TabIndex = 10;
            this.buttonPath.Text = "...";
            this.buttonPath.UseVisualStyleBackColor = false;
            // 
            // textBoxPath
            // 
            this.textBoxPath.Location = new System.Drawing.Point(63, 177);
            this.textBoxPath.Name = "textBoxPath";
            this.textBoxPath.Size = new System.Drawing.Size(250, 20);
            this.textBoxPath.TabIndex = 9;
            // 
            // labelPath
            // 
            this.labelPath.AutoSize = true;
            this.labelPath.Location = new System.Drawing.Point(6, 180);
            this.labelPath.Name = "labelPath";
            this.labelPath.Size = new System.Drawing.Size(51, 13);
            this.labelPath.TabIndex = 8;
            this.labelPath.Text = "labelPath";
            // 
            // buttonSave
            // 
            this.buttonSave.BackColor = System.Drawing.Color.Transparent;                  
            this.buttonSave.ImageDocked = true;
            this.buttonSave.Location = new System.Drawing.Point(270, 124);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(94, 35);
            this.buttonSave.TabIndex = 7;
            this.buttonSave.Text = "buttonSave";
            this.buttonSave.UseVisualStyleBackColor = false;
            // 
            // buttonRead
            // 
            this.buttonRead.BackColor = System.Drawing.Color.Transparent;                                          
            this.buttonRead.ImageDocked = true;            
            this.buttonRead.Location = new System.Drawing.Point(170, 124);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new System.Drawing.Size(94, 35);
            this.buttonRead.TabIndex = 6;
            this.buttonRead.Text = "buttonRead";
            this.buttonRead.UseVisualStyleBackColor = false;
            // 
            // labelImeiResult
            // 
            this.labelImeiResult.AutoSize = true;
            this.labelImeiResult.Location = new System.Drawing.Point(123, 60);
            this.labelImeiResult.Name = "labelImeiResult";
            this.labelImeiResult.Size = new System.Drawing.Size(78, 13);
            this.labelImeiResult.TabIndex = 5;
            this.labelImeiResult.Text = "labelImeiResult";
            // 
            // labelHwIdResult
            // 
            this.labelHwIdResult.AutoSize = true;
            this.labelHwIdResult.Location = new System.Drawing.Point(123, 30);
            this.labelHwIdResult.Name = "labelHwIdResult";
            this.labelHwIdResult.Size = new System.Drawing.Size(84, 13);
            this.labelHwIdResult.TabIndex = 4;
            this.labelHwIdResult.Text = "labelHwIdResult";
            // 
            // labelPsnResult
            // 
            this.labelPsnResult.AutoSize = true;
            this.labelPsnResult.Location = new System.Drawing.Point(123, 0);
            this.labelPsnResult.Name = "labelPsnResult";
            this.labelPsnResult.Size = new System.Drawing.Size(77, 13);
            this.labelPsnResult.TabIndex = 3;
            this.labelPsnResult.Text = "labelPsnResult";
            // 
            // labelImei
            // 
            this.labelImei.AutoSize = true;
            this.labelImei.Location = new System.Drawing.Point(3, 60);
            this.labelImei.Name = "labelImei";
            this.labelImei.Size = new System.Drawing.Size(48, 13);
            this.labelImei.TabIndex = 2;
            this.labelImei.Text = "labelImei";
            // 
            // labelHwId
            // 
            this.labelHwId.AutoSize = true;
            this.labelHwId.Location = new System.Drawing.Point(3, 30);
            this.labelHwId.Name = "labelHwId";
            this.labelHwId.Size = new System.Drawing.Size(54, 13);
            this.labelHwId.TabIndex = 1;
            this.labelHwId.Text = "labelHwId";
            // 
            // labelPsn
            // 
            this.labelPsn.AutoSize = true;
            this.labelPsn.Location = new System.Drawing.Point(3, 0);
            this.labelPsn.Name = "labelPsn";
            this.labelPsn.Size = new System.Drawing.Size(47, 13);
            this.labelPsn.TabIndex = 0;
            this.labelPsn.Text = "labelPsn";
            // 
            // PelravikIdentityReaderView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PelravikIdentityReaderView";
            this.Size = new System.Drawing.Size(427, 580);
            this.panel1.ResumeLayout(false);
            this.plugInOverview1.ResumeLayout(false);
            this.panelIdentityReader.ResumeLayout(false);
            this.panelIdentityReader.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
