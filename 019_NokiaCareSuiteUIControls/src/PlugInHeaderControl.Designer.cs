using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    partial class PlugInHeaderControl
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
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Dock = DockStyle.Fill;
            this.label1.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(10, 4);
            this.label1.Margin = new Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(136, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "PlugInName";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // PlugInHeaderControl
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.label1);
            this.ForeColor = SystemColors.ControlText;
            this.Margin = new Padding(0);
            this.Name = "PlugInHeaderControl";
            this.Padding = new Padding(10, 4, 4, 4);
            this.Size = new Size(150, 28);
            this.Paint += new PaintEventHandler(PluginHeaderControl_Paint);
            this.ResumeLayout(false);
        }

        #endregion

        private Label label1;
    }
}
