namespace Nokia.CareSuite.PlugIns.SirrahRefurbish
{
    partial class SirrahRefurbishView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Nokia.CareSuite.UI.Controls.CareSuiteButton startButton;
        private Nokia.CareSuite.UI.Controls.PlugInOverview PlugInOverview;
        private System.Windows.Forms.Label currentSoftwareVesionLabel;
        private Nokia.CareSuite.UI.Controls.PluginProperties pluginProperties;        
        private System.Windows.Forms.Label newSoftwareVersionLabel;
        private System.Windows.Forms.Label currentSoftwareVesionValue;
        private System.Windows.Forms.Label newSoftwareVersionValue;
        private Nokia.CareSuite.UI.Controls.PlugInOverview plugInErrorOverview;
        private Nokia.CareSuite.UI.Controls.Buttons.CollapseButton SectionHeader;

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
            this.components = new System.ComponentModel.Container();
            this.startButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.PlugInOverview = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.pluginProperties = new Nokia.CareSuite.UI.Controls.PluginProperties();
            this.currentSoftwareVesionLabel = new System.Windows.Forms.Label();
            this.currentSoftwareVesionValue = new System.Windows.Forms.Label();

            this.newSoftwareVersionLabel = new System.Windows.Forms.Label();
            this.newSoftwareVersionValue = new System.Windows.Forms.Label();
            this.plugInErrorOverview = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.SectionHeader = new Nokia.CareSuite.UI.Controls.Buttons.CollapseButton(this.components);
            this.panel1.SuspendLayout();
            this.careSuiteButtonPanel.SuspendLayout();

            this.PlugInOverview.SuspendLayout();
            this.pluginProperties.ControlsContainer.SuspendLayout();
            this.pluginProperties.SuspendLayout();
            this.plugInErrorOverview.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.SectionHeader);
            this.panel1.Controls.Add(this.pluginProperties);
            this.panel1.Controls.Add(this.PlugInOverview);
            this.panel1.Controls.Add(this.plugInErrorOverview);
            this.panel1.Size = new System.Drawing.Size(640, 397);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add(this.startButton);
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 425);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(640, 55);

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
            this.PlugInOverview.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Normal;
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
            this.PlugInOverview.NoteText = "NOTE: The system removes all user content and setting from the product and progra" +
    "ms it to default factory settings.";
            this.PlugInOverview.OverviewText = "During refurbishment the system automatically reads data from data package for co" +
    "nnected product.";
            this.PlugInOverview.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Normal;
            this.PlugInOverview.Size = new System.Drawing.Size(560, 122);
            this.PlugInOverview.TabIndex = 1;
            this.PlugInOverview.WarningVisible = true;
            
            // 
            // pluginProperties
            // 
            this.pluginProperties.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.pluginProperties.ControlsContainer.Controls.Add(this.currentSoftwareVesionLabel);
            this.pluginProperties.ControlsContainer.Controls.Add(this.currentSoftwareVesionValue);
            this.pluginProperties.ControlsContainer.Controls.Add(this.newSoftwareVersionLabel);
            this.pluginProperties.ControlsContainer.Controls.Add(this.newSoftwareVersionValue);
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
            // 
            // currentSoftwareVesionLabel
            // 
            this.currentSoftwareVesionLabel.AutoSize = true;
            this.currentSoftwareVesionLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.currentSoftwareVesionLabel.Location = new System.Drawing.Point(3, 0);
            this.currentSoftwareVesionLabel.Name = "currentSoftwareVesionLabel";
            this.currentSoftwareVesionLabel.Size = new System.Drawing.Size(144, 15);
            this.currentSoftwareVesionLabel.TabIndex = 3;
            this.currentSoftwareVesionLabel.Text = "Current software version:";
            // 
            // currentSoftwareVesionValue
            // 
            this.currentSoftwareVesionValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.currentSoftwareVesionValue.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.currentSoftwareVesionValue.Location = new System.Drawing.Point(153, 0);
            this.currentSoftwareVesionValue.Name = "currentSoftwareVesionValue";
            this.currentSoftwareVesionValue.Size = new System.Drawing.Size(404, 15);
            this.currentSoftwareVesionValue.TabIndex = 5;
            this.currentSoftwareVesionValue.Text = "Not available";
            // 
            // newSoftwareVersionLabel
            // 
            this.newSoftwareVersionLabel.AutoSize = true;
            this.newSoftwareVersionLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.newSoftwareVersionLabel.Location = new System.Drawing.Point(19, 30);
            this.newSoftwareVersionLabel.Name = "newSoftwareVersionLabel";
            this.newSoftwareVersionLabel.Size = new System.Drawing.Size(128, 15);
            this.newSoftwareVersionLabel.TabIndex = 4;
            this.newSoftwareVersionLabel.Text = "New software version:";
            // 
            // newSoftwareVersionValue
            // 
            this.newSoftwareVersionValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.newSoftwareVersionValue.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.newSoftwareVersionValue.Location = new System.Drawing.Point(153, 30);
            this.newSoftwareVersionValue.Name = "newSoftwareVersionValue";
            this.newSoftwareVersionValue.Size = new System.Drawing.Size(404, 15);
            this.newSoftwareVersionValue.TabIndex = 6;
            this.newSoftwareVersionValue.Text = "Not available";

            // 
            // plugInErrorOverview
            // 
            this.plugInErrorOverview.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.plugInErrorOverview.AutoSize = true;
            this.plugInErrorOverview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInErrorOverview.BackColor = System.Drawing.Color.Transparent;
            this.plugInErrorOverview.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.plugInErrorOverview.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInErrorOverview.Header.Enabled = true;
            this.plugInErrorOverview.Header.Height = 35;
            this.plugInErrorOverview.Header.Image = null;
            this.plugInErrorOverview.Header.IsExpanded = true;
            this.plugInErrorOverview.Header.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.plugInErrorOverview.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInErrorOverview.Header.Name = "SectionHeader";
            this.plugInErrorOverview.Header.Size = new System.Drawing.Size(560, 35);
            this.plugInErrorOverview.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Normal;
            this.plugInErrorOverview.Header.TabIndex = 0;
            this.plugInErrorOverview.Header.UseVisualStyleBackColor = false;
            this.plugInErrorOverview.Header.Visible = false;
            this.plugInErrorOverview.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInErrorOverview.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInErrorOverview.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInErrorOverview.InternalPanel.Name = "InternalPanel";
            this.plugInErrorOverview.InternalPanel.Size = new System.Drawing.Size(560, 87);
            this.plugInErrorOverview.IsBusy = false;
            this.plugInErrorOverview.IsExpanded = true;
            this.plugInErrorOverview.Location = new System.Drawing.Point(40, 187);
            this.plugInErrorOverview.Margin = new System.Windows.Forms.Padding(0);
            this.plugInErrorOverview.Name = "plugInErrorOverview";
            this.plugInErrorOverview.NoteText = "NOTE: Restricted software downgrade.";
            this.plugInErrorOverview.OverviewText = "";
            this.plugInErrorOverview.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Normal;
            this.plugInErrorOverview.Size = new System.Drawing.Size(560, 122);
            this.plugInErrorOverview.TabIndex = 4;
            this.plugInErrorOverview.WarningVisible = true;
            this.plugInErrorOverview.Visible = false;

            // 
            // SirrahRefurbishView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SirrahRefurbishView";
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
            this.plugInErrorOverview.ResumeLayout(false);
            this.plugInErrorOverview.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
