namespace Nokia.CareSuite.UI.Controls
{
    partial class PlugInSkeleton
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
        	this.PlugInOverview = new PlugInOverview();
        	this.pluginProperties = new PluginProperties();
        	this.plugInStatus = new PlugInStatus();
        	this.spaceBottom = new System.Windows.Forms.Panel();
        	this.spaceTop = new System.Windows.Forms.Panel();
        	this.panel1.SuspendLayout();
        	this.SuspendLayout();
        	// 
        	// panel1
        	// 
        	this.panel1.AutoScroll = true;
        	this.panel1.Controls.Add(this.plugInStatus);
        	this.panel1.Controls.Add(this.spaceBottom);
        	this.panel1.Controls.Add(this.pluginProperties);
        	this.panel1.Controls.Add(this.spaceTop);
        	this.panel1.Controls.Add(this.PlugInOverview);
        	this.panel1.Padding = new System.Windows.Forms.Padding(30, 40, 30, 40);
        	this.panel1.Size = new System.Drawing.Size(460, 386);
        	// 
        	// careSuiteButtonPanel
        	// 
        	this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 414);
        	this.careSuiteButtonPanel.Size = new System.Drawing.Size(460, 55);
        	// 
        	// PlugInOverview
        	// 
        	this.PlugInOverview.AutoSize = true;
        	this.PlugInOverview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        	this.PlugInOverview.Dock = System.Windows.Forms.DockStyle.Top;
        	this.PlugInOverview.Location = new System.Drawing.Point(30, 40);
        	this.PlugInOverview.Margin = new System.Windows.Forms.Padding(0);
        	this.PlugInOverview.Name = "PlugInOverview";
        	this.PlugInOverview.NoteText = "Put here warning note";
        	this.PlugInOverview.OverviewText = "Put here overview for plugin";
        	this.PlugInOverview.Size = new System.Drawing.Size(400, 88);
        	this.PlugInOverview.TabIndex = 0;
        	this.PlugInOverview.WarningVisible = true;
        	// 
        	// pluginProperties
        	// 
        	this.pluginProperties.Dock = System.Windows.Forms.DockStyle.Top;
        	this.pluginProperties.Location = new System.Drawing.Point(30, 158);
        	this.pluginProperties.Margin = new System.Windows.Forms.Padding(0);
        	this.pluginProperties.Name = "pluginProperties";
        	this.pluginProperties.Size = new System.Drawing.Size(400, 78);
        	this.pluginProperties.TabIndex = 1;
        	// 
        	// plugInStatus
        	// 
        	this.plugInStatus.AutoSize = true;
        	this.plugInStatus.Dock = System.Windows.Forms.DockStyle.Top;
        	this.plugInStatus.Location = new System.Drawing.Point(30, 266);
        	this.plugInStatus.Name = "plugInStatus";
        	this.plugInStatus.Size = new System.Drawing.Size(400, 72);
        	this.plugInStatus.TabIndex = 2;
        	// 
        	// spaceBottom
        	// 
        	this.spaceBottom.Dock = System.Windows.Forms.DockStyle.Top;
        	this.spaceBottom.Location = new System.Drawing.Point(30, 236);
        	this.spaceBottom.Name = "spaceBottom";
        	this.spaceBottom.Size = new System.Drawing.Size(400, 30);
        	this.spaceBottom.TabIndex = 3;
        	// 
        	// spaceTop
        	// 
        	this.spaceTop.Dock = System.Windows.Forms.DockStyle.Top;
        	this.spaceTop.Location = new System.Drawing.Point(30, 128);
        	this.spaceTop.Name = "spaceTop";
        	this.spaceTop.Size = new System.Drawing.Size(400, 30);
        	this.spaceTop.TabIndex = 4;
        	// 
        	// PlugInSkeleton
        	// 
        	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.Name = "PlugInSkeleton";
        	this.PlugInName = "Name of the Plugin";
        	this.Size = new System.Drawing.Size(460, 469);
        	this.panel1.ResumeLayout(false);
        	this.panel1.PerformLayout();
        	this.ResumeLayout(false);

        }

        #endregion

        public PlugInOverview PlugInOverview;
        private System.Windows.Forms.Panel spaceBottom;
        private System.Windows.Forms.Panel spaceTop;
        private PluginProperties pluginProperties;
        private PlugInStatus plugInStatus;
    }
}
