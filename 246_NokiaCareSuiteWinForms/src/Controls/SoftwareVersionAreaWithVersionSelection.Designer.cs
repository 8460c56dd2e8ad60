using System.ComponentModel;

namespace Nokia.CareSuite.WinForms.Controls
{
    partial class SoftwareVersionAreaWithVersionSelection
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #region COMPONENT DESIGNER GENERATED CODE

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources =
                new ComponentResourceManager(typeof (SoftwareVersionAreaWithVersionSelection));
            tblRoot = new System.Windows.Forms.TableLayoutPanel();
            lblNewSoftwareVersionHeading = new System.Windows.Forms.Label();
            lblHeading = new System.Windows.Forms.Label();
            lblCurrentSoftwareVersion = new System.Windows.Forms.Label();
            lblCurrentSoftwareVersionHeading = new System.Windows.Forms.Label();
            cboNewSoftwareVersion = new CareSuiteComboBox();
            lblNoSoftwareAvailable = new System.Windows.Forms.Label();
            tblRoot.SuspendLayout();
            SuspendLayout();
            // 
            // tblRoot
            // 
            resources.ApplyResources(tblRoot, "tblRoot");
            tblRoot.BackColor = System.Drawing.Color.Transparent;
            tblRoot.Controls.Add(lblNewSoftwareVersionHeading, 0, 2);
            tblRoot.Controls.Add(lblHeading, 0, 0);
            tblRoot.Controls.Add(lblCurrentSoftwareVersion, 1, 1);
            tblRoot.Controls.Add(lblCurrentSoftwareVersionHeading, 0, 1);
            tblRoot.Controls.Add(cboNewSoftwareVersion, 1, 2);
            tblRoot.Name = "tblRoot";
            // 
            // lblNewSoftwareVersionHeading
            // 
            resources.ApplyResources(lblNewSoftwareVersionHeading, "lblNewSoftwareVersionHeading");
            lblNewSoftwareVersionHeading.BackColor = System.Drawing.Color.Transparent;
            lblNewSoftwareVersionHeading.Name = "lblNewSoftwareVersionHeading";
            // 
            // lblHeading
            // 
            resources.ApplyResources(lblHeading, "lblHeading");
            lblHeading.BackColor = System.Drawing.Color.Transparent;
            tblRoot.SetColumnSpan(lblHeading, 2);
            lblHeading.Name = "lblHeading";
            // 
            // lblCurrentSoftwareVersion
            // 
            resources.ApplyResources(lblCurrentSoftwareVersion, "lblCurrentSoftwareVersion");
            lblCurrentSoftwareVersion.BackColor = System.Drawing.Color.Transparent;
            lblCurrentSoftwareVersion.Name = "lblCurrentSoftwareVersion";
            // 
            // lblCurrentSoftwareVersionHeading
            // 
            resources.ApplyResources(lblCurrentSoftwareVersionHeading, "lblCurrentSoftwareVersionHeading");
            lblCurrentSoftwareVersionHeading.BackColor = System.Drawing.Color.Transparent;
            lblCurrentSoftwareVersionHeading.Name = "lblCurrentSoftwareVersionHeading";
            // 
            // cboNewSoftwareVersion
            // 
            resources.ApplyResources(cboNewSoftwareVersion, "cboNewSoftwareVersion");
            cboNewSoftwareVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboNewSoftwareVersion.FormattingEnabled = true;
            cboNewSoftwareVersion.MaximumSize = new System.Drawing.Size(225, 0);
            cboNewSoftwareVersion.Name = "cboNewSoftwareVersion";
            // 
            // lblNoSoftwareAvailable
            // 
            resources.ApplyResources(lblNoSoftwareAvailable, "lblNoSoftwareAvailable");
            lblNoSoftwareAvailable.BackColor = System.Drawing.Color.Transparent;
            lblNoSoftwareAvailable.Name = "lblNoSoftwareAvailable";
            // 
            // SoftwareVersionAreaWithVersionSelection
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(tblRoot);
            Controls.Add(lblNoSoftwareAvailable);
            Name = "SoftwareVersionAreaWithVersionSelection";
            tblRoot.ResumeLayout(false);
            tblRoot.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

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

        private System.Windows.Forms.TableLayoutPanel tblRoot;
        private System.Windows.Forms.Label lblHeading;
        private System.Windows.Forms.Label lblNewSoftwareVersionHeading;
        private System.Windows.Forms.Label lblCurrentSoftwareVersion;
        private System.Windows.Forms.Label lblCurrentSoftwareVersionHeading;
        private CareSuiteComboBox cboNewSoftwareVersion;
        private System.Windows.Forms.Label lblNoSoftwareAvailable;
    }
}
