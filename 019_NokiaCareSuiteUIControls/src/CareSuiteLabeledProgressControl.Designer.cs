using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Nokia.CareSuite.UI.Controls
{
    partial class CareSuiteLabeledProgressControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.statusLabel = new System.Windows.Forms.Label();
            this.progressControl = new Nokia.CareSuite.UI.Controls.CareSuiteProgressControl();
            this.SuspendLayout();
            // 
            // statusLabel
            // 
            this.statusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.statusLabel.Location = new System.Drawing.Point(0, 10);
            this.statusLabel.Margin = new System.Windows.Forms.Padding(0);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(150, 20);
            this.statusLabel.TabIndex = 1;
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // progressControl
            // 
            this.progressControl.BackColor = System.Drawing.Color.White;
            this.progressControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressControl.ForeColor = System.Drawing.SystemColors.Control;
            this.progressControl.Location = new System.Drawing.Point(0, 0);
            this.progressControl.Margin = new System.Windows.Forms.Padding(0);
            this.progressControl.MinimumSize = new System.Drawing.Size(1, 0);
            this.progressControl.Name = "progressControl";
            this.progressControl.Size = new System.Drawing.Size(150, 10);
            this.progressControl.TabIndex = 0;
            // 
            // CareSuiteLabeledProgressControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.progressControl);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CareSuiteLabeledProgressControl";
            this.Size = new System.Drawing.Size(150, 30);
            this.ResumeLayout(false);

        }

        #endregion

        private CareSuiteProgressControl progressControl;
        private Label statusLabel;
    }
}
