namespace Nokia.CareSuite.Applications.ApplicationLauncher
{
    partial class ApplicationLauncherMainFormView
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApplicationLauncherMainFormView));
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutApplicationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainContainerPanel = new System.Windows.Forms.Panel();
            this.rootTable = new System.Windows.Forms.TableLayoutPanel();
            this.selectedApplicationDescriptionLabel = new System.Windows.Forms.Label();
            this.newVersionPanel = new System.Windows.Forms.TableLayoutPanel();
            this.pnlNewVersionAvailableImage = new System.Windows.Forms.Panel();
            this.lblNewVersionAvailable = new System.Windows.Forms.Label();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.LeftPanel = new System.Windows.Forms.Panel();
            this.logoBox = new Nokia.CareSuite.UI.Controls.ReflectionPictureBox();
            this.featuresPanel = new System.Windows.Forms.Panel();
            this.featuresControl = new Nokia.CareSuite.Applications.ApplicationLauncher.View.FeatureView();
            this.featuresPanelPaintProxy = new Nokia.CareSuite.UI.Controls.BottomPanelBackgroundPaintProxy(this.components);
            this.mainMenuStrip.SuspendLayout();
            this.mainContainerPanel.SuspendLayout();
            this.rootTable.SuspendLayout();
            this.newVersionPanel.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.LeftPanel.SuspendLayout();
            this.featuresPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.mainMenuStrip.Font = new System.Drawing.Font("Arial", 8.25F);
            this.mainMenuStrip.ImeMode = System.Windows.Forms.ImeMode.On;
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.Padding = new System.Windows.Forms.Padding(7, 3, 0, 3);
            this.mainMenuStrip.Size = new System.Drawing.Size(629, 24);
            this.mainMenuStrip.TabIndex = 19;
            this.mainMenuStrip.Text = "mainMenuStrip";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.preferencesToolStripMenuItem,
            this.toolStripMenuItem1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 18);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // preferencesToolStripMenuItem
            // 
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            this.preferencesToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.preferencesToolStripMenuItem.Text = "Prefere&nces...";
            this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.HandlePreferencesToolStripMenuItemClick);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(140, 6);
            this.toolStripMenuItem1.Visible = false;
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.OnExitToolStripMenuItemClick);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutApplicationToolStripMenuItem});
            this.helpToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 18);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutApplicationToolStripMenuItem
            // 
            this.aboutApplicationToolStripMenuItem.Name = "aboutApplicationToolStripMenuItem";
            this.aboutApplicationToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.aboutApplicationToolStripMenuItem.Text = "&About Nokia Care Suite...";
            this.aboutApplicationToolStripMenuItem.Click += new System.EventHandler(this.OnAboutApplicationToolStripMenuItemClick);
            // 
            // mainContainerPanel
            // 
            this.mainContainerPanel.Controls.Add(this.rootTable);
            this.mainContainerPanel.Controls.Add(this.statusStrip);
            this.mainContainerPanel.Controls.Add(this.LeftPanel);
            this.mainContainerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainContainerPanel.Location = new System.Drawing.Point(0, 24);
            this.mainContainerPanel.Name = "mainContainerPanel";
            this.mainContainerPanel.Size = new System.Drawing.Size(629, 358);
            this.mainContainerPanel.TabIndex = 20;
            // 
            // rootTable
            // 
            this.rootTable.ColumnCount = 1;
            this.rootTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.rootTable.Controls.Add(this.selectedApplicationDescriptionLabel, 0, 2);
            this.rootTable.Controls.Add(this.newVersionPanel, 0, 1);
            this.rootTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rootTable.Location = new System.Drawing.Point(150, 0);
            this.rootTable.Name = "rootTable";
            this.rootTable.RowCount = 3;
            this.rootTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.rootTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.rootTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.rootTable.Size = new System.Drawing.Size(479, 336);
            this.rootTable.TabIndex = 22;
            // 
            // selectedApplicationDescriptionLabel
            // 
            this.selectedApplicationDescriptionLabel.AutoSize = true;
            this.selectedApplicationDescriptionLabel.BackColor = System.Drawing.Color.White;
            this.selectedApplicationDescriptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectedApplicationDescriptionLabel.Location = new System.Drawing.Point(3, 296);
            this.selectedApplicationDescriptionLabel.Name = "selectedApplicationDescriptionLabel";
            this.selectedApplicationDescriptionLabel.Size = new System.Drawing.Size(473, 40);
            this.selectedApplicationDescriptionLabel.TabIndex = 0;
            this.selectedApplicationDescriptionLabel.Text = "[application description]";
            // 
            // newVersionPanel
            // 
            this.newVersionPanel.BackColor = System.Drawing.Color.White;
            this.newVersionPanel.ColumnCount = 2;
            this.newVersionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.newVersionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 453F));
            this.newVersionPanel.Controls.Add(this.pnlNewVersionAvailableImage, 0, 0);
            this.newVersionPanel.Controls.Add(this.lblNewVersionAvailable, 1, 0);
            this.newVersionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.newVersionPanel.Location = new System.Drawing.Point(3, 273);
            this.newVersionPanel.Name = "newVersionPanel";
            this.newVersionPanel.RowCount = 1;
            this.newVersionPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.newVersionPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.newVersionPanel.Size = new System.Drawing.Size(473, 20);
            this.newVersionPanel.TabIndex = 1;
            // 
            // pnlNewVersionAvailableImage
            // 
            this.pnlNewVersionAvailableImage.BackColor = System.Drawing.Color.Transparent;
            this.pnlNewVersionAvailableImage.BackgroundImage = global::Nokia.CareSuite.Applications.ApplicationLauncher.Properties.Resources.ApplicationUpdateAvailable;
            this.pnlNewVersionAvailableImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlNewVersionAvailableImage.Location = new System.Drawing.Point(3, 2);
            this.pnlNewVersionAvailableImage.Margin = new System.Windows.Forms.Padding(3, 2, 1, 2);
            this.pnlNewVersionAvailableImage.Name = "pnlNewVersionAvailableImage";
            this.pnlNewVersionAvailableImage.Size = new System.Drawing.Size(16, 16);
            this.pnlNewVersionAvailableImage.TabIndex = 2;
            // 
            // lblNewVersionAvailable
            // 
            this.lblNewVersionAvailable.AutoSize = true;
            this.lblNewVersionAvailable.BackColor = System.Drawing.Color.Transparent;
            this.lblNewVersionAvailable.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblNewVersionAvailable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.lblNewVersionAvailable.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblNewVersionAvailable.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblNewVersionAvailable.Location = new System.Drawing.Point(23, 2);
            this.lblNewVersionAvailable.Margin = new System.Windows.Forms.Padding(3, 2, 1, 1);
            this.lblNewVersionAvailable.Name = "lblNewVersionAvailable";
            this.lblNewVersionAvailable.Size = new System.Drawing.Size(124, 14);
            this.lblNewVersionAvailable.TabIndex = 3;
            this.lblNewVersionAvailable.Text = "Searching for updates...";
            this.lblNewVersionAvailable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // statusStrip
            // 
            this.statusStrip.BackColor = System.Drawing.Color.Transparent;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            this.statusStrip.Location = new System.Drawing.Point(150, 336);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(479, 22);
            this.statusStrip.TabIndex = 21;
            this.statusStrip.Text = "statusStrip";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(171)))), ((int)(((byte)(171)))));
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(371, 17);
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.Text = "  © 2014 Nokia";
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Image = global::Nokia.CareSuite.Applications.ApplicationLauncher.Properties.Resources.NokiaLogoTransparent;
            this.toolStripStatusLabel2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(62, 17);
            // 
            // LeftPanel
            // 
            this.LeftPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.LeftPanel.Controls.Add(this.logoBox);
            this.LeftPanel.Controls.Add(this.featuresPanel);
            this.LeftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftPanel.Location = new System.Drawing.Point(0, 0);
            this.LeftPanel.MaximumSize = new System.Drawing.Size(150, 0);
            this.LeftPanel.MinimumSize = new System.Drawing.Size(150, 0);
            this.LeftPanel.Name = "LeftPanel";
            this.LeftPanel.Size = new System.Drawing.Size(150, 358);
            this.LeftPanel.TabIndex = 20;
            // 
            // logoBox
            // 
            this.logoBox.BackColor = System.Drawing.Color.Transparent;
            this.logoBox.Image = global::Nokia.CareSuite.Applications.ApplicationLauncher.Properties.Resources.navigation_panel_logo;
            this.logoBox.Location = new System.Drawing.Point(0, 10);
            this.logoBox.Margin = new System.Windows.Forms.Padding(0);
            this.logoBox.Name = "logoBox";
            this.logoBox.Size = new System.Drawing.Size(150, 150);
            this.logoBox.TabIndex = 2;
            // 
            // featuresPanel
            // 
            this.featuresPanel.AutoSize = true;
            this.featuresPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.featuresPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
            this.featuresPanel.Controls.Add(this.featuresControl);
            this.featuresPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.featuresPanel.Location = new System.Drawing.Point(0, 328);
            this.featuresPanel.Name = "featuresPanel";
            this.featuresPanel.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.featuresPanel.Size = new System.Drawing.Size(150, 30);
            this.featuresPanel.TabIndex = 1;
            // 
            // featuresControl
            // 
            this.featuresControl.AutoSize = true;
            this.featuresControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.featuresControl.BackColor = System.Drawing.Color.Transparent;
            this.featuresControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.featuresControl.Location = new System.Drawing.Point(0, 20);
            this.featuresControl.Name = "featuresControl";
            this.featuresControl.Padding = new System.Windows.Forms.Padding(5);
            this.featuresControl.Size = new System.Drawing.Size(150, 10);
            this.featuresControl.TabIndex = 0;
            // 
            // featuresPanelPaintProxy
            // 
            ((Nokia.CareSuite.UI.Controls.WindowMessageProxy)(this.featuresPanelPaintProxy)).Control = this.featuresPanel;
            ((Nokia.CareSuite.UI.Controls.PaintProxy)(this.featuresPanelPaintProxy)).DoubleBuffered = false;
            ((Nokia.CareSuite.UI.Controls.PaintProxy)(this.featuresPanelPaintProxy)).SuppressPaint = false;
            ((Nokia.CareSuite.UI.Controls.PaintProxy)(this.featuresPanelPaintProxy)).SuppressPaintBackground = true;
            // 
            // ApplicationLauncherMainFormView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(629, 382);
            this.Controls.Add(this.mainContainerPanel);
            this.Controls.Add(this.mainMenuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(645, 420);
            this.Name = "ApplicationLauncherMainFormView";
            this.Text = "Application Launcher";
            this.SizeChanged += new System.EventHandler(this.ApplicationLauncherMainFormViewSizeChanged);
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.mainContainerPanel.ResumeLayout(false);
            this.mainContainerPanel.PerformLayout();
            this.rootTable.ResumeLayout(false);
            this.rootTable.PerformLayout();
            this.newVersionPanel.ResumeLayout(false);
            this.newVersionPanel.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.LeftPanel.ResumeLayout(false);
            this.LeftPanel.PerformLayout();
            this.featuresPanel.ResumeLayout(false);
            this.featuresPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem preferencesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutApplicationToolStripMenuItem;
        private System.Windows.Forms.Panel mainContainerPanel;
        private System.Windows.Forms.Panel LeftPanel;
        private System.Windows.Forms.Panel featuresPanel;
        private Nokia.CareSuite.UI.Controls.BottomPanelBackgroundPaintProxy featuresPanelPaintProxy;
        private UI.Controls.ReflectionPictureBox logoBox;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.TableLayoutPanel rootTable;
        private System.Windows.Forms.Label selectedApplicationDescriptionLabel;
        private Nokia.CareSuite.Applications.ApplicationLauncher.View.FeatureView featuresControl;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.TableLayoutPanel newVersionPanel;
        private System.Windows.Forms.Panel pnlNewVersionAvailableImage;
        private System.Windows.Forms.Label lblNewVersionAvailable;


    }
}
