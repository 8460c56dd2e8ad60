using System.ComponentModel;
using Nokia.CareSuite.PlugIns.PapiMemoryCardTest.Properties;

namespace Nokia.CareSuite.PlugIns.PapiMemoryCardTest
{
    partial class PapiMemoryCardTestView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            this.plugInOverview = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.labelFunctionalTest = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonRunTest = new System.Windows.Forms.Button();
            this.panelMemoryCardState = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.plugInOverview.SuspendLayout();
            this.panelMemoryCardState.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelMemoryCardState);
            this.panel1.Controls.Add(this.plugInOverview);
            this.panel1.Size = new System.Drawing.Size(509, 308);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 336);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(509, 55);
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
            this.plugInOverview.Header.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.plugInOverview.Header.IsExpanded = true;
            this.plugInOverview.Header.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.plugInOverview.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.Header.Name = "SectionHeader";
            this.plugInOverview.Header.Size = new System.Drawing.Size(429, 35);
            this.plugInOverview.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Blue;
            this.plugInOverview.Header.TabIndex = 0;
            this.plugInOverview.Header.Text = "Overview";
            this.plugInOverview.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.plugInOverview.Header.UseVisualStyleBackColor = true;
            this.plugInOverview.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.InternalPanel.Name = "InternalPanel";
            this.plugInOverview.InternalPanel.Size = new System.Drawing.Size(429, 66);
            this.plugInOverview.IsBusy = false;
            this.plugInOverview.IsExpanded = true;
            this.plugInOverview.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.Name = "plugInOverview";
            this.plugInOverview.NoteText = "careSuiteLabel1";
            this.plugInOverview.OverviewText = "Memory card test. Please insert memory card into phone for testing.";
            this.plugInOverview.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Blue;
            this.plugInOverview.Size = new System.Drawing.Size(429, 101);
            this.plugInOverview.TabIndex = 0;
            this.plugInOverview.WarningVisible = true;
            // 
            // labelFunctionalTest
            // 
            this.labelFunctionalTest.AutoSize = true;
            this.labelFunctionalTest.Location = new System.Drawing.Point(88, 13);
            this.labelFunctionalTest.Name = "labelFunctionalTest";
            this.labelFunctionalTest.Size = new System.Drawing.Size(10, 13);
            this.labelFunctionalTest.TabIndex = 4;
            this.labelFunctionalTest.Text = "-";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Functional test:";
            // 
            // buttonRunTest
            // 
            this.buttonRunTest.Location = new System.Drawing.Point(3, 38);
            this.buttonRunTest.Name = "buttonRunTest";
            this.buttonRunTest.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.buttonRunTest.Size = new System.Drawing.Size(75, 32);
            this.buttonRunTest.TabIndex = 5;
            this.buttonRunTest.Text = "Run test";
            this.buttonRunTest.UseVisualStyleBackColor = true;
            this.buttonRunTest.Click += new System.EventHandler(this.ButtonRunTestClick);
            // 
            // panelMemoryCardState
            // 
            this.panelMemoryCardState.Controls.Add(this.buttonRunTest);
            this.panelMemoryCardState.Controls.Add(this.labelFunctionalTest);
            this.panelMemoryCardState.Controls.Add(this.label2);
            this.panelMemoryCardState.Location = new System.Drawing.Point(40, 134);
            this.panelMemoryCardState.Name = "panelMemoryCardState";
            this.panelMemoryCardState.Size = new System.Drawing.Size(423, 91);
            this.panelMemoryCardState.TabIndex = 6;
            // 
            // PapiMemoryCardTestView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PapiMemoryCardTestView";
            this.Size = new System.Drawing.Size(509, 391);
            this.panel1.ResumeLayout(false);
            this.plugInOverview.ResumeLayout(false);
            this.panelMemoryCardState.ResumeLayout(false);
            this.panelMemoryCardState.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private Nokia.CareSuite.UI.Controls.PlugInOverview plugInOverview;
        private System.Windows.Forms.Panel panelMemoryCardState;
        private System.Windows.Forms.Button buttonRunTest;
        private System.Windows.Forms.Label labelFunctionalTest;
        private System.Windows.Forms.Label label2;
    }
}
