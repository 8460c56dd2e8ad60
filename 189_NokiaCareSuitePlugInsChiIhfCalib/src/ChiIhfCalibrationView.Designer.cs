using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Buttons;

namespace Nokia.CareSuite.PlugIns.ChiIhfCalibration
{
    partial class ChiIhfCalibrationView
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.plugInOverview1 = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.button1 = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.labelStatus = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.plugInOverview1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add( this.labelStatus );
            this.panel1.Controls.Add( this.progressBar1 );
            this.panel1.Controls.Add( this.button1 );
            this.panel1.Controls.Add( this.plugInOverview1 );
            this.panel1.Size = new System.Drawing.Size( 407, 258 );
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Location = new System.Drawing.Point( 0, 286 );
            this.careSuiteButtonPanel.Size = new System.Drawing.Size( 407, 55 );
            // 
            // plugInOverview1
            // 
            this.plugInOverview1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.plugInOverview1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.plugInOverview1.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.Header.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview1.Header.Enabled = true;
            this.plugInOverview1.Header.Font = new System.Drawing.Font( "Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ( (byte)( 0 ) ) );
            this.plugInOverview1.Header.Height = 35;
            this.plugInOverview1.Header.Image = null;
            this.plugInOverview1.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.plugInOverview1.Header.IsExpanded = true;
            this.plugInOverview1.Header.LineColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 50 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ) );
            this.plugInOverview1.Header.Location = new System.Drawing.Point( 0, 0 );
            this.plugInOverview1.Header.Margin = new System.Windows.Forms.Padding( 0 );
            this.plugInOverview1.Header.Name = "SectionHeader";
            this.plugInOverview1.Header.Size = new System.Drawing.Size( 294, 35 );
            this.plugInOverview1.Header.Style = HeaderSectionStyle.Normal;
            this.plugInOverview1.Header.TabIndex = 0;
            this.plugInOverview1.Header.Text = "Overview";
            this.plugInOverview1.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.plugInOverview1.Header.UseVisualStyleBackColor = true;
            // 
            // 
            // 
            this.plugInOverview1.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.InternalPanel.Margin = new System.Windows.Forms.Padding( 0 );
            this.plugInOverview1.InternalPanel.Name = "InternalPanel";
            this.plugInOverview1.InternalPanel.Size = new System.Drawing.Size( 294, 85 );
            this.plugInOverview1.IsBusy = false;
            this.plugInOverview1.IsExpanded = true;
            this.plugInOverview1.Location = new System.Drawing.Point( 40, 30 );
            this.plugInOverview1.Margin = new System.Windows.Forms.Padding( 0 );
            this.plugInOverview1.Name = "plugInOverview1";
            this.plugInOverview1.NoteText = "careSuiteLabel1";
            this.plugInOverview1.OverviewText = "careSuiteLabel1";
            this.plugInOverview1.SectionStyle = HeaderSectionStyle.Normal;
            this.plugInOverview1.Size = new System.Drawing.Size( 294, 120 );
            this.plugInOverview1.TabIndex = 0;
            this.plugInOverview1.WarningVisible = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point( 40, 153 );
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size( 80, 30 );
            this.button1.TabIndex = 1;
            this.button1.Text = "Calibrate";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point( 40, 189 );
            this.progressBar1.MarqueeAnimationSpeed = 25;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size( 294, 23 );
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 2;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point( 40, 228 );
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size( 35, 13 );
            this.labelStatus.TabIndex = 3;
            this.labelStatus.Text = "label1";
            // 
            // ChiIhfCalibrationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ChiIhfCalibrationView";
            this.Size = new System.Drawing.Size( 407, 341 );
            this.panel1.ResumeLayout( false );
            this.panel1.PerformLayout();
            this.plugInOverview1.ResumeLayout( false );
            this.ResumeLayout( false );

        }

        #endregion

        private PlugInOverview plugInOverview1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label labelStatus;
    }
}
