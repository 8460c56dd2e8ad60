using System.ComponentModel;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    partial class PlugInArea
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.plugInHeaderControl1 = new PlugInHeaderControl();
            this.careSuiteButtonPanel = new Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 28);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(40, 30, 40, 30);
            this.panel1.Size = new System.Drawing.Size(320, 232);
            this.panel1.TabIndex = 2;
            // 
            // plugInHeaderControl1
            // 
            this.plugInHeaderControl1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.plugInHeaderControl1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.plugInHeaderControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInHeaderControl1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.plugInHeaderControl1.HeaderTitle = "PlugInName";
            this.plugInHeaderControl1.Location = new System.Drawing.Point(0, 0);
            this.plugInHeaderControl1.Margin = new System.Windows.Forms.Padding(0);
            this.plugInHeaderControl1.Name = "plugInHeaderControl1";
            this.plugInHeaderControl1.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
            this.plugInHeaderControl1.Size = new System.Drawing.Size(320, 28);
            this.plugInHeaderControl1.TabIndex = 1;
            //
            // careSuiteButtonPanel
            //
            this.careSuiteButtonPanel.Dock = DockStyle.Bottom;
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 260);
            this.careSuiteButtonPanel.Name = "careSuiteButtonPanel";
            this.careSuiteButtonPanel.Padding = new System.Windows.Forms.Padding(10);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(320, 55);
            this.careSuiteButtonPanel.TabIndex = 0;
            // 
            // PlugInArea
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.plugInHeaderControl1);
            this.Controls.Add(this.careSuiteButtonPanel);
            this.Name = "PlugInArea";
            this.Size = new System.Drawing.Size(320, 315);
            this.ResumeLayout(false);

        }

        #endregion

        private PlugInHeaderControl plugInHeaderControl1;
        public Panel panel1;
        public CareSuiteButtonPanel careSuiteButtonPanel;
    }
}
