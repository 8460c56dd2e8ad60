/*
 * Carries the Graphics and the progress bar to the adapter's render overrides. Both are required;
 * the Graphics stays owned by whoever created it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Controls
{
    public class ProgressBarRenderEventArgs : EventArgs, IDisposable
    {
        private readonly Graphics graphics;
        private readonly ProgressBar progressBar;

        internal ProgressBarRenderEventArgs(Graphics graphics, ProgressBar progressBar)
        {
            if (graphics == null)
            {
                throw new ArgumentNullException("graphics");
            }
            if (progressBar == null)
            {
                throw new ArgumentNullException("progressBar");
            }
            this.graphics = graphics;
            this.progressBar = progressBar;
        }

        public Graphics Graphics
        {
            get { return graphics; }
        }

        public ProgressBar ProgressBar
        {
            get { return progressBar; }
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
