/*
 * Pairs the Graphics of a paint pass with the panel being drawn; both are required and read-only.
 * Disposing releases nothing here and never disposes the Graphics, which belongs to the paint
 * event. Dispose(bool) is the hook for derived types. Dispose calls it with true, and the
 * finalizer calls it with false unless Dispose has already suppressed finalization.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    public class PanelRenderEventArgs : EventArgs, IDisposable
    {        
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

        ~PanelRenderEventArgs()
        {
            Dispose(false);
        }
        
        #region Properties

        public Graphics Graphics
        {
            get { return graphics; }
        }

        public Panel Panel
        {
            get { return panel; }
        }

        #endregion

        #region Methods

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        #endregion        

        private readonly Graphics graphics;
        private readonly Panel panel;
    }
}
