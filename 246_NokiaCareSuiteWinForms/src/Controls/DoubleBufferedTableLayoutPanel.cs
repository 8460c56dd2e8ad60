/*
 * A TableLayoutPanel that sets DoubleBuffered in its constructor, after InitializeComponent, so it
 * and subclasses such as the gradient panel paint into a back buffer and each finished frame
 * replaces the old one at once.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Controls
{
    /// <summary>
    /// DoubleBuffered Table Layout Panel
    /// </summary>
    public class DoubleBufferedTableLayoutPanel : TableLayoutPanel
    {
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            // 
            // DoubleBufferedTableLayoutPanel
            // 
            this.SuspendLayout();
            this.ResumeLayout(false);

        }

        public DoubleBufferedTableLayoutPanel()
            : base()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
        }
    }
}
