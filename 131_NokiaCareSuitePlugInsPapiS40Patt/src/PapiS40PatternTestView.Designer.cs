using Nokia.CareSuite.UI.Controls.Buttons;
using Nokia.CareSuite.PlugIns.PapiS40PatternTest.Properties;
using System.Windows.Forms;
using System.Drawing;

namespace Nokia.CareSuite.PlugIns.PapiS40PatternTest
{
	partial class PapiS40PatternTestView
	{
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
			this.plugInOverview = new Nokia.CareSuite.UI.Controls.PlugInOverview();
			this.patternTestControl = new Nokia.CareSuite.PlugIns.PapiS40PatternTest.FlickerFreeListBox();
			this.panel1.SuspendLayout();
			this.plugInOverview.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.patternTestControl);
			this.panel1.Controls.Add(this.plugInOverview);
			this.panel1.Size = new System.Drawing.Size(618, 335);
			// 
			// careSuiteButtonPanel
			// 
			this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 363);
			this.careSuiteButtonPanel.Size = new System.Drawing.Size(618, 55);
			// 
			// plugInOverview
			// 
			this.plugInOverview.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.plugInOverview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.plugInOverview.BackColor = System.Drawing.Color.Transparent;
			this.plugInOverview.Dock = System.Windows.Forms.DockStyle.Top;
			this.plugInOverview.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.plugInOverview.Header.BackColor = System.Drawing.Color.Transparent;
			this.plugInOverview.Header.Dock = System.Windows.Forms.DockStyle.Top;
			this.plugInOverview.Header.Enabled = true;
			this.plugInOverview.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.plugInOverview.Header.Height = 35;
			this.plugInOverview.Header.Image = null;
			this.plugInOverview.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.plugInOverview.Header.IsExpanded = true;
			this.plugInOverview.Header.LineColor = System.Drawing.Color.Black;
			this.plugInOverview.Header.Location = new System.Drawing.Point(0, 0);
			this.plugInOverview.Header.Margin = new System.Windows.Forms.Padding(0);
			this.plugInOverview.Header.Name = "SectionHeader";
			this.plugInOverview.Header.Size = new System.Drawing.Size(538, 35);
			this.plugInOverview.Header.Style = HeaderSectionStyle.Normal;
			this.plugInOverview.Header.TabIndex = 0;
			this.plugInOverview.Header.Text = "Overview";
			this.plugInOverview.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.plugInOverview.Header.UseVisualStyleBackColor = true;
			this.plugInOverview.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.plugInOverview.InternalPanel.BackColor = System.Drawing.Color.Transparent;
			this.plugInOverview.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
			this.plugInOverview.InternalPanel.Name = "InternalPanel";
			this.plugInOverview.InternalPanel.Size = new System.Drawing.Size(538, 56);
			this.plugInOverview.IsBusy = false;
			this.plugInOverview.IsExpanded = true;
			this.plugInOverview.Location = new System.Drawing.Point(40, 30);
			this.plugInOverview.Margin = new System.Windows.Forms.Padding(0);
			this.plugInOverview.Name = "plugInOverview";
			this.plugInOverview.NoteText = "";
			this.plugInOverview.OverviewText = "The pattern test allows to test product display functionality.";
			this.plugInOverview.SectionStyle = HeaderSectionStyle.Normal;
			this.plugInOverview.Size = new System.Drawing.Size(538, 91);
			this.plugInOverview.TabIndex = 3;
			this.plugInOverview.WarningVisible = true;
			// 
			// patternTestControl
			// 
			this.patternTestControl.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.patternTestControl.FormattingEnabled = true;
			this.patternTestControl.Location = new System.Drawing.Point(40, 141);
			this.patternTestControl.Margin = new System.Windows.Forms.Padding(0);
			this.patternTestControl.Name = "patternTestControl";
			this.patternTestControl.Size = new System.Drawing.Size(300, 147);
			this.patternTestControl.TabIndex = 4;
			this.patternTestControl.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
			// 
			// PapiS40PatternTestView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "PapiS40PatternTestView";
			this.Size = new System.Drawing.Size(618, 418);
			this.SizeChanged += new System.EventHandler(this.PapiPatternTestViewSizeChanged);
			this.panel1.ResumeLayout(false);
			this.plugInOverview.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		
		#endregion
		
		private Nokia.CareSuite.UI.Controls.PlugInOverview plugInOverview;
        private FlickerFreeListBox patternTestControl;
    }
}
