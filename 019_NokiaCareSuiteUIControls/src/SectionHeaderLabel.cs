/*
 * A Label fixed to a bold 14-pixel Arial font with no margin and 15 pixels of bottom padding, so
 * every header keeps the same gap below its text. The font is sized in pixels, not points.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    /// <summary>
    /// Nokia CareSuite custom label control for a header.
    /// </summary>
    public class SectionHeaderLabel : Label
    {
        private IContainer components;

        /// <summary>
        /// Initializes a new instance of the SectionHeaderLabel class.
        /// </summary>
        public SectionHeaderLabel()
        {
            // These values can still be changed by the designer or by code after construction.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes Designer visible contents of the component
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SectionHeaderLabel
            // 
            this.Font = new Font("Arial", 14.0F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.Margin = new Padding(0);
            this.Padding = new Padding(0, 0, 0, 15);
            this.ResumeLayout(false);

        }
    }
}
