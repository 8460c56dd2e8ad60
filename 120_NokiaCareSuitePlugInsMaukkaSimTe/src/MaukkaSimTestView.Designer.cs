using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Plugin;

namespace Nokia.CareSuite.PlugIns.MaukkaSimTest
{
    /// <summary>
    /// The maukka sim test view.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.LayoutRules", "SA1516:ElementsMustBeSeparatedByBlankLine", Justification = "Reviewed. Suppression is OK here.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1312:VariableNamesMustBeginWithLowerCaseLetter", Justification = "Reviewed. Suppression is OK here.")]
    partial class MaukkaSimTestView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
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
            this.plugInOverview1 = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelSim1 = new System.Windows.Forms.Label();
            this.labelSim2 = new System.Windows.Forms.Label();
            this.buttonRead = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.plugInOverview1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonRead);
            this.panel1.Controls.Add(this.labelSim2);
            this.panel1.Controls.Add(this.labelSim1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.plugInOverview1);
            this.panel1.Size = new System.Drawing.Size(378, 298);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 326);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(378, 55);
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
            this.plugInOverview1.Header.LineColor = System.Drawing.Color.FromArgb(50, 0, 0, 0);
            this.plugInOverview1.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview1.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Header.Name = "SectionHeader";
            this.plugInOverview1.Header.Size = new System.Drawing.Size(294, 35);
            this.plugInOverview1.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.PlugIn_Tree_SectionHeader;
            this.plugInOverview1.Header.TabIndex = 0;
            this.plugInOverview1.Header.Text = "Overview";
            this.plugInOverview1.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.plugInOverview1.Header.UseVisualStyleBackColor = true;
            this.plugInOverview1.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.InternalPanel.Name = "InternalPanel";
            this.plugInOverview1.InternalPanel.Size = new System.Drawing.Size(294, 66);
            this.plugInOverview1.IsBusy = false;
            this.plugInOverview1.IsExpanded = true;
            this.plugInOverview1.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview1.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Name = "plugInOverview1";
            this.plugInOverview1.NoteText = "careSuiteLabel1";
            this.plugInOverview1.OverviewText = "sffdf";
            this.plugInOverview1.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.PlugIn_Tree_SectionHeader;
            this.plugInOverview1.Size = new System.Drawing.Size(294, 101);
            this.plugInOverview1.TabIndex = 0;
            this.plugInOverview1.WarningVisible = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(55, 143);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "SIM 1:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(55, 167);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "SIM 2:";
            // 
            // labelSim1
            // 
            this.labelSim1.AutoSize = true;
            this.labelSim1.Location = new System.Drawing.Point(99, 143);
            this.labelSim1.Name = "labelSim1";
            this.labelSim1.Size = new System.Drawing.Size(35, 13);
            this.labelSim1.TabIndex = 3;
            this.labelSim1.Text = "label3";
            // 
            // labelSim2
            // 
            this.labelSim2.AutoSize = true;
            this.labelSim2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelSim2.Location = new System.Drawing.Point(99, 167);
            this.labelSim2.Name = "labelSim2";
            this.labelSim2.Size = new System.Drawing.Size(35, 13);
            this.labelSim2.TabIndex = 4;
            this.labelSim2.Text = "label4";
            // 
            // buttonRead
            // 
            this.buttonRead.Location = new System.Drawing.Point(58, 194);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new System.Drawing.Size(114, 29);
            this.buttonRead.TabIndex = 5;
            this.buttonRead.Text = "Read SIM status";
            this.buttonRead.UseVisualStyleBackColor = true;
            this.buttonRead.Click += new System.EventHandler(this.ButtonReadClick);
            // 
            // MaukkaSimTestView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MaukkaSimTestView";
            this.Size = new System.Drawing.Size(378, 381);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.plugInOverview1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private PlugInOverview plugInOverview1;
        private System.Windows.Forms.Button buttonRead;
        private System.Windows.Forms.Label labelSim2;
        private System.Windows.Forms.Label labelSim1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
    }
}
