/*
 * Pairs the Graphics of a paint pass with the panel being drawn; both are required and read-only.
 * The Graphics belongs to the paint event and is never disposed here.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Controls
{
    public class PanelRenderEventArgs : EventArgs, IDisposable
    {
        private readonly Graphics graphics;
        private readonly Panel panel;

        internal PanelRenderEventArgs(Graphics graphics, Panel panel)
        {
            if (graphics == null)
            {
                throw new ArgumentNullException("graphics");
            }
            if (panel == null)
            {
                throw new ArgumentNullException("panel");
            }
            this.graphics = graphics;
            this.panel = panel;
        }

        public Graphics Graphics
        {
            get { return graphics; }
        }

        public Panel Panel
        {
            get { return panel; }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
