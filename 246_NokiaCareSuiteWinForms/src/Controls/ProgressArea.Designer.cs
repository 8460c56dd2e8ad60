#region Using Directives

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Nokia.CareSuite.WinForms.Controls
{
    public sealed partial class ProgressArea : TableLayoutPanel
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblHeading;
        private CareSuiteProgressControl progressControl;
        private BusyAnimationSmall busyAnimationSmall;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressArea));
            this.lblHeading = new System.Windows.Forms.Label();
            this.progressControl = new Nokia.CareSuite.WinForms.Controls.CareSuiteProgressControl();
            this.busyAnimationSmall = new Nokia.CareSuite.WinForms.Controls.BusyAnimationSmall();
            this.SuspendLayout();
            // 
            // lblHeading
            // 
            this.lblHeading.AutoEllipsis = true;
            resources.ApplyResources(this.lblHeading, "lblHeading");
            this.lblHeading.Name = "lblHeading";
            // 
            // progressControl
            // 
            resources.ApplyResources(this.progressControl, "progressControl");
            this.progressControl.Name = "progressControl";
            this.progressControl.State = ProgressBarState.Normal;
            this.progressControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // busyAnimationSmall
            // 
            this.busyAnimationSmall.ActivityText = "<animation text>";
            this.busyAnimationSmall.ActivityTextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.busyAnimationSmall.ActivityTextAutoSize = false;
            resources.ApplyResources(this.busyAnimationSmall, "busyAnimationSmall");
            this.busyAnimationSmall.AnimationVisible = true;
            this.busyAnimationSmall.BackColor = System.Drawing.Color.White;
            this.busyAnimationSmall.MinimumSize = new System.Drawing.Size(0, 100);
            this.busyAnimationSmall.Name = "busyAnimationSmall";
            // 
            // ProgressArea
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.Controls.Add(this.lblHeading, 0, 0);
            this.Controls.Add(this.progressControl, 0, 1);
            this.Controls.Add(this.busyAnimationSmall, 0, 2);
            this.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
