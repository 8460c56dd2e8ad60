namespace Nokia.CareSuite.PlugIns.DracoMemoryCardTest
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Windows.Forms;
    
    using Nokia.CareSuite.UI.Controls;
    
    
    /// <summary>
    /// Code behind of DracoMemoryCardTestView
    /// </summary>
    public partial class DracoMemoryCardTestView
    {
        private IContainer components;
        private Panel panelMemoryCardState;
        private Label labelFunctionalTest;
        private Label label1;
        private Button buttonRunTest;
        private PlugInOverview plugInOverview1;
        
        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.panelMemoryCardState = new System.Windows.Forms.Panel();
            this.labelFunctionalTest = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonRunTest = new System.Windows.Forms.Button();
            this.plugInOverview1 = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.panel1.SuspendLayout();
            this.panelMemoryCardState.SuspendLayout();
            this.plugInOverview1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.plugInOverview1);
            this.panel1.Controls.Add(this.panelMemoryCardState);
            this.panel1.Size = new System.Drawing.Size(509, 308);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 336);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(509, 55);
            // 
            // panelMemoryCardState
            // 
            this.panelMemoryCardState.Controls.Add(this.labelFunctionalTest);
            this.panelMemoryCardState.Controls.Add(this.label1);
            this.panelMemoryCardState.Controls.Add(this.buttonRunTest);
            this.panelMemoryCardState.Location = new System.Drawing.Point(40, 134);
            this.panelMemoryCardState.Name = "panelMemoryCardState";
            this.panelMemoryCardState.Size = new System.Drawing.Size(423, 91);
            this.panelMemoryCardState.TabIndex = 0;
            // 
            // labelFunctionalTest
            // 
            this.labelFunctionalTest.AutoSize = true;
            this.labelFunctionalTest.Location = new System.Drawing.Point(88, 13);
            this.labelFunctionalTest.Name = "labelFunctionalTest";
            this.labelFunctionalTest.Size = new System.Drawing.Size(10, 13);
            this.labelFunctionalTest.TabIndex = 2;
            this.labelFunctionalTest.Text = "-";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Functional test:";
            // 
            // buttonRunTest
            // 
            this.buttonRunTest.Location = new System.Drawing.Point(3, 38);
            this.buttonRunTest.Name = "buttonRunTest";
            this.buttonRunTest.Size = new System.Drawing.Size(75, 32);
            this.buttonRunTest.TabIndex = 0;
            this.buttonRunTest.Text = "Run test";
            this.buttonRunTest.UseVisualStyleBackColor = true;
            this.buttonRunTest.Click += new System.EventHandler(this.ButtonRunTestClick);
            // 
            // plugInOverview1
            // 
            this.plugInOverview1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.plugInOverview1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.Header.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview1.Header.Enabled = true;
            this.plugInOverview1.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.plugInOverview1.Header.Height = 35;
            this.plugInOverview1.Header.Image = null;
            this.plugInOverview1.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.plugInOverview1.Header.IsExpanded = true;
            this.plugInOverview1.Header.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.plugInOverview1.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview1.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Header.Name = "SectionHeader";
            this.plugInOverview1.Header.Size = new System.Drawing.Size(429, 35);
            this.plugInOverview1.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Default;
            this.plugInOverview1.Header.TabIndex = 0;
            this.plugInOverview1.Header.Text = "Overview";
            this.plugInOverview1.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.plugInOverview1.Header.UseVisualStyleBackColor = true;
            this.plugInOverview1.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.InternalPanel.Name = "InternalPanel";
            this.plugInOverview1.InternalPanel.Size = new System.Drawing.Size(429, 66);
            this.plugInOverview1.IsBusy = false;
            this.plugInOverview1.IsExpanded = true;
            this.plugInOverview1.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview1.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Name = "plugInOverview1";
            this.plugInOverview1.NoteText = "Suggested device mode for memory card test is \'Local\'.";
            this.plugInOverview1.OverviewText = "This test allows testing memory card functionality.";
            this.plugInOverview1.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Default;
            this.plugInOverview1.Size = new System.Drawing.Size(429, 101);
            this.plugInOverview1.TabIndex = 1;
            this.plugInOverview1.WarningVisible = true;
            // 
            // DracoMemoryCardTestView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DracoMemoryCardTestView";
            this.Size = new System.Drawing.Size(509, 391);
            this.panel1.ResumeLayout(false);
            this.panelMemoryCardState.ResumeLayout(false);
            this.panelMemoryCardState.PerformLayout();
            this.plugInOverview1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
