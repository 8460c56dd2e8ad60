/*
 * Holds the Graphics and button that a renderer draws with. Both are checked for null in the
 * internal constructor, which only this assembly can call. Uses the dispose pattern with a
 * finalizer, but Dispose(bool) is empty, so disposing releases nothing and leaves the Graphics
 * untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Controls
{
    public class ButtonRenderEventArgs : IDisposable
    {
        private readonly ButtonBase button;
        private readonly Graphics graphics;

        public ButtonBase Button
        {
            get
            {
                return button;
            }
        }

        public Graphics Graphics
        {
            get
            {
                return graphics;
            }
        }

        internal ButtonRenderEventArgs(Graphics graphics, ButtonBase button)
        {
            if (graphics == null)
            {
                throw new ArgumentNullException("graphics");
            }

            if (button == null)
            {
                throw new ArgumentNullException("button");
            }

            this.graphics = graphics;
            this.button = button;
        }

        ~ButtonRenderEventArgs()
        {
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Hook for subclasses: disposing is true when called from Dispose() and false when called
        /// from the finalizer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
