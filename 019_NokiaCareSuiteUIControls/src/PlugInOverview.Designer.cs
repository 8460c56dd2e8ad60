namespace Nokia.CareSuite.UI.Controls
{
    partial class PlugInOverview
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
        	this.space1 = new System.Windows.Forms.Panel();
        	this.careSuiteLabel1 = new System.Windows.Forms.Label();
        	this.warningNote1 = new WarningNote();
        	this.contentPanel.SuspendLayout();
        	this.SuspendLayout();
        	
        	// 
        	// contentPanel
        	// 
        	this.contentPanel.Controls.Add(this.warningNote1);
        	this.contentPanel.Controls.Add(this.space1);
        	this.contentPanel.Controls.Add(this.careSuiteLabel1);
        	// 
        	// SectionHeader
        	// 
        	this.SectionHeader.Size = new System.Drawing.Size(200, 35);
        	this.SectionHeader.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.NotCollapsibleWithoutLine;
        	this.SectionHeader.Text = "Overview";
        	// 
        	// space1
        	// 
        	this.space1.Dock = System.Windows.Forms.DockStyle.Top;
        	this.space1.Location = new System.Drawing.Point(0, 15);
        	this.space1.Margin = new System.Windows.Forms.Padding(0);
        	this.space1.Name = "space1";
        	this.space1.Size = new System.Drawing.Size(200, 5);
        	this.space1.TabIndex = 3;
        	// 
        	// careSuiteLabel1
        	// 
        	this.careSuiteLabel1.Dock = System.Windows.Forms.DockStyle.Top;
        	this.careSuiteLabel1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
        	this.careSuiteLabel1.Location = new System.Drawing.Point(0, 0);
        	this.careSuiteLabel1.Margin = new System.Windows.Forms.Padding(0);
        	this.careSuiteLabel1.Name = "careSuiteLabel1";
        	this.careSuiteLabel1.Size = new System.Drawing.Size(200, 15);
        	this.careSuiteLabel1.TabIndex = 1;
        	this.careSuiteLabel1.Text = "careSuiteLabel1";
        	// 
        	// warningNote1
        	// 
        	this.warningNote1.AutoSize = true;
        	this.warningNote1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        	this.warningNote1.Dock = System.Windows.Forms.DockStyle.Top;
        	this.warningNote1.Location = new System.Drawing.Point(0, 20);
        	this.warningNote1.Margin = new System.Windows.Forms.Padding(0);
        	this.warningNote1.MinimumSize = new System.Drawing.Size(37, 65);
        	this.warningNote1.Name = "warningNote1";
        	this.warningNote1.NoteText = "careSuiteLabel1";
        	this.warningNote1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 30);
        	this.warningNote1.Size = new System.Drawing.Size(200, 65);
        	this.warningNote1.TabIndex = 2;
        	// 
        	// PlugInOverview
        	// 
        	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        	this.Header.Text = "Overview";
        	this.Margin = new System.Windows.Forms.Padding(0);
        	this.Name = "PlugInOverview";
        	this.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.NotCollapsibleWithoutLine;
        	this.SizeChanged += new System.EventHandler(this.PluginOverview_SizeChanged);
        	this.contentPanel.ResumeLayout(false);
        	this.contentPanel.PerformLayout();
        	this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.Panel space1;
        private System.Windows.Forms.Label careSuiteLabel1;
        public WarningNote warningNote1;
    }
}
