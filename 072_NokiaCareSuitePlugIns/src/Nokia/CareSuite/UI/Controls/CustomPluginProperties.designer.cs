namespace Nokia.CareSuite.UI.Controls
{
    partial class CustomPluginProperties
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
            this.sectionHeaderLabel1 = new Nokia.CareSuite.UI.Controls.SectionHeaderLabel();
            this.internalPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // sectionHeaderLabel1
            // 
            this.sectionHeaderLabel1.AutoSize = true;
            this.sectionHeaderLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionHeaderLabel1.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.sectionHeaderLabel1.Location = new System.Drawing.Point(0, 0);
            this.sectionHeaderLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.sectionHeaderLabel1.Name = "sectionHeaderLabel1";
            this.sectionHeaderLabel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.sectionHeaderLabel1.Size = new System.Drawing.Size(82, 31);
            this.sectionHeaderLabel1.TabIndex = 0;
            this.sectionHeaderLabel1.Text = "Properties";
            // 
            // internalPanel
            // 
            this.internalPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.internalPanel.Location = new System.Drawing.Point(0, 31);
            this.internalPanel.Name = "internalPanel";
            this.internalPanel.Size = new System.Drawing.Size(150, 119);
            this.internalPanel.TabIndex = 1;
            // 
            // CustomPluginProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.internalPanel);
            this.Controls.Add(this.sectionHeaderLabel1);
            this.Name = "CustomPluginProperties";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private SectionHeaderLabel sectionHeaderLabel1;
        private System.Windows.Forms.Panel internalPanel;
    }
}
