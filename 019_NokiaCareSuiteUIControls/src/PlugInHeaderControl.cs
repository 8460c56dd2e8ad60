/*
 * Header strip that shows a title in its label. On each paint it outlines its client area in
 * BorderColor, and HeaderTitle reads and writes the label text directly.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    /// <summary>
    /// Displayes the name of the PlugIn.
    /// </summary>
    public partial class PlugInHeaderControl : UserControl
    {
        public Color BorderColor { get; set; }
        public string HeaderTitle
        {
            get
            {
                return label1.Text;
            }

            set
            {
                label1.Text = value;
            }
        }

        public PlugInHeaderControl()
        {
            InitializeComponent();
        }
        private void PluginHeaderControl_Paint(object sender, PaintEventArgs e)
        {
            using (Pen p = new Pen(this.BorderColor))
            {
                Rectangle rect = this.ClientRectangle;
                // Width and height shrink by one because DrawRectangle covers one extra pixel on
                // the right and bottom; without this, those edges would fall outside the client
                // area.
                rect.Width -= 1;
                rect.Height -= 1;
                e.Graphics.DrawRectangle(p, rect);
            }
        }
    }
}
