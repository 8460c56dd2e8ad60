namespace Nokia.CareSuite.UI.Controls
{
    partial class PlugInStatus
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
        	this.careSuiteLabeledProgressControl = new CareSuiteLabeledProgressControl();
        	this.sectionHeaderLabel1 = new SectionHeaderLabel();
        	this.SuspendLayout();
        	// 
        	// careSuiteLabeledProgressControl
        	// 
        	this.careSuiteLabeledProgressControl.BackColor = System.Drawing.Color.Transparent;
        	this.careSuiteLabeledProgressControl.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.careSuiteLabeledProgressControl.Location = new System.Drawing.Point(0, 31);
        	this.careSuiteLabeledProgressControl.Margin = new System.Windows.Forms.Padding(0);
        	this.careSuiteLabeledProgressControl.Name = "careSuiteLabeledProgressControl";
        	this.careSuiteLabeledProgressControl.ProgressBarState = Nokia.CareSuite.UI.Controls.ProgressBarState.Normal;
        	this.careSuiteLabeledProgressControl.Size = new System.Drawing.Size(150, 65);
        	this.careSuiteLabeledProgressControl.TabIndex = 1;
        	// 
        	// sectionHeaderLabel1
        	// 
        	this.sectionHeaderLabel1.AutoSize = true;
        	this.sectionHeaderLabel1.Dock = System.Windows.Forms.DockStyle.Top;
        	this.sectionHeaderLabel1.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
        	this.sectionHeaderLabel1.ForeColor = System.Drawing.Color.Black;
        	this.sectionHeaderLabel1.Location = new System.Drawing.Point(0, 0);
        	this.sectionHeaderLabel1.Margin = new System.Windows.Forms.Padding(0);
        	this.sectionHeaderLabel1.Name = "sectionHeaderLabel1";
        	this.sectionHeaderLabel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
        	this.sectionHeaderLabel1.Size = new System.Drawing.Size(52, 31);
        	this.sectionHeaderLabel1.TabIndex = 0;
        	this.sectionHeaderLabel1.Text = "Status";
        	// 
        	// PlugInStatus
        	// 
        	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.AutoSize = true;
        	this.Controls.Add(this.careSuiteLabeledProgressControl);
        	this.Controls.Add(this.sectionHeaderLabel1);
        	this.Name = "PlugInStatus";
        	this.Size = new System.Drawing.Size(150, 96);
        	this.ResumeLayout(false);
        	this.PerformLayout();

        }

        #endregion

        public CareSuiteLabeledProgressControl careSuiteLabeledProgressControl;
        private SectionHeaderLabel sectionHeaderLabel1;
    }
}
