namespace Nokia.CareSuite.UI.Controls
{
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using System.Drawing.Design;

    internal partial class CustomPluginProperties
    {
        private IContainer components = null;
        private SectionHeaderLabel sectionHeaderLabel1;
        private Panel internalPanel;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.sectionHeaderLabel1 = new Nokia.CareSuite.UI.Controls.SectionHeaderLabel();
            this.internalPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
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
            this.internalPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.internalPanel.Location = new System.Drawing.Point(0, 31);
            this.internalPanel.Name = "internalPanel";
            this.internalPanel.Size = new System.Drawing.Size(150, 119);
            this.internalPanel.TabIndex = 1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.internalPanel);
            this.Controls.Add(this.sectionHeaderLabel1);
            this.Name = "CustomPluginProperties";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
