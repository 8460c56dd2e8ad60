namespace Nokia.CareSuite.PlugIns.DracoSelftest.ProgressDialog
{
    partial class DracoSelftestProgressView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DracoSelftestProgressView));
            this.selftestStatus = new Nokia.CareSuite.UI.Controls.PlugInStatus();
            this.SuspendLayout();
            // 
            // selftestStatus
            // 
            this.selftestStatus.AutoSize = true;
            this.selftestStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selftestStatus.Location = new System.Drawing.Point(0, 0);
            this.selftestStatus.Name = "selftestStatus";
            this.selftestStatus.Padding = new System.Windows.Forms.Padding(10);
            this.selftestStatus.Size = new System.Drawing.Size(364, 122);
            this.selftestStatus.TabIndex = 2;
            // 
            // DracoSelftestProgressView
            // 
            this.AllowClose = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(364, 122);
            this.Controls.Add(this.selftestStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DracoSelftestProgressView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Selftest";
            this.Shown += new System.EventHandler(this.DracoSelftestProgressViewShown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Nokia.CareSuite.UI.Controls.PlugInStatus selftestStatus;
    }
}
