/*
 * Lays out the memory card test inside the base panel: an overview with a warning note, two
 * caption labels, two result labels and a Run test button whose click calls the model's OnRunTest.
 * Dispose releases the component container before disposing the base.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.UI.Controls;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.MaukkaMemoryCardTest
{
    public partial class MaukkaMemoryCardTestView : PlugInArea, IActivatable, IMaukkaMemoryCardTestView
    {
        /// <summary>
        /// Dispose the plugin.
        /// </summary>
        /// <param name="disposing">True if called from Dispose() method.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on explicit disposal, not during finalization, and only
            // when the container exists.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.plugInOverview1 = new PlugInOverview();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelCardPresence = new System.Windows.Forms.Label();
            this.labelFunctionalTest = new System.Windows.Forms.Label();
            this.buttonRunTest = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.plugInOverview1.SuspendLayout();
            this.SuspendLayout();

            // 
            // panel1.
            // 
            this.panel1.Controls.Add(this.buttonRunTest);
            this.panel1.Controls.Add(this.labelFunctionalTest);
            this.panel1.Controls.Add(this.labelCardPresence);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.plugInOverview1);

            this.panel1.Size = new System.Drawing.Size(509, 308);

            // 
            // careSuiteButtonPanel.
            // 
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 336);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(509, 55);
          
            //
            // plugInOverview1.
            //  
            this.plugInOverview1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.plugInOverview1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.BackColor = Color.Transparent;
            this.plugInOverview1.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview1.Header.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.Header.BackColor = Color.Transparent;
            this.plugInOverview1.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview1.Header.Enabled = true;
            this.plugInOverview1.Header.Font = new Font("Arial",
                                                (14F),
                                                FontStyle.Bold,
                                                GraphicsUnit.Pixel,
                                                ((byte)(0)));
            this.plugInOverview1.Header.Height = 35;
            this.plugInOverview1.Header.Image = null;
            this.plugInOverview1.Header.ImageAlign = ContentAlignment.TopLeft;
            this.plugInOverview1.Header.IsExpanded = true;
            this.plugInOverview1.Header.LineColor = Color.FromArgb(50, 0, 0, 0);
            this.plugInOverview1.Header.Location = new Point(0, 0);
            this.plugInOverview1.Header.Margin = new Padding(0);
            this.plugInOverview1.Header.Name = "SectionHeader";
            this.plugInOverview1.Header.Size = new Size(429, 35);
            this.plugInOverview1.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Normal;
            this.plugInOverview1.Header.TabIndex = 0;
            this.plugInOverview1.Header.Text = "Overview";
            this.plugInOverview1.Header.TextAlign = ContentAlignment.TopLeft;
            this.plugInOverview1.Header.UseVisualStyleBackColor = true;
            this.plugInOverview1.InternalPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.InternalPanel.BackColor = Color.Transparent;
            this.plugInOverview1.InternalPanel.Margin = new Padding(0);
            this.plugInOverview1.InternalPanel.Name = "InternalPanel";
            this.plugInOverview1.InternalPanel.Size = new Size(429, 66);
            this.plugInOverview1.IsBusy = false;
            this.plugInOverview1.IsExpanded = true;
            this.plugInOverview1.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview1.Margin = new Padding(0);
            this.plugInOverview1.Name = "plugInOverview1";
            this.plugInOverview1.NoteText = "careSuiteLabel1";
            this.plugInOverview1.OverviewText = "sffdf";
            this.plugInOverview1.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Normal;
            this.plugInOverview1.Size = new Size(429, 101);
            this.plugInOverview1.TabIndex = 0;
            this.plugInOverview1.WarningVisible = true;

            // 
            // label1.
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(61, 143);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Card presence:";

            // 
            // label2.
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(61, 161);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Functional test:";

            //
            // labelCardPresence.
            //
            this.labelCardPresence.AutoSize = true;
            this.labelCardPresence.Location = new System.Drawing.Point(156, 143);
            this.labelCardPresence.Name = "labelCardPresence";
            this.labelCardPresence.Size = new System.Drawing.Size(35, 13);
            this.labelCardPresence.TabIndex = 3;
            this.labelCardPresence.Text = "label3";

            //
            // labelFunctionalTest.
            //
            this.labelFunctionalTest.AutoSize = true;
            this.labelFunctionalTest.Location = new System.Drawing.Point(156, 161);
            this.labelFunctionalTest.Name = "labelFunctionalTest";
            this.labelFunctionalTest.Size = new System.Drawing.Size(35, 13);
            this.labelFunctionalTest.TabIndex = 4;
            this.labelFunctionalTest.Text = "label4";

            //
            // buttonRunTest.
            //
            this.buttonRunTest.Location = new System.Drawing.Point(64, 192);
            this.buttonRunTest.Name = "buttonRunTest";
            this.buttonRunTest.Size = new System.Drawing.Size(75, 32);
            this.buttonRunTest.TabIndex = 5;
            this.buttonRunTest.Text = "Run test";
            this.buttonRunTest.UseVisualStyleBackColor = true;
            this.buttonRunTest.Click += new System.EventHandler(this.ButtonRunTestClick);

            // 
            // MaukkaMemoryCardTestView.
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MaukkaMemoryCardTestView";
            this.Size = new System.Drawing.Size(509, 391);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.plugInOverview1.ResumeLayout(false);

            this.ResumeLayout(false);
        }

        private IContainer components;
        private PlugInOverview plugInOverview1;
        private Button buttonRunTest;
        /// <summary>
        /// These result labels take the text and color passed to SetFunctionalTest and
        /// SetCardPresence.
        /// </summary>
        private Label labelFunctionalTest;
        private Label labelCardPresence;
        private Label label2;
        private Label label1;
    }
}
