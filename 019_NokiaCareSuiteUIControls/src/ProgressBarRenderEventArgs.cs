/*
 * Carries the Graphics and the progress bar to the adapter's render overrides, which draw both the
 * track and the fill through it. The constructor rejects null for either argument, so renderers
 * can use both without checks. Dispose follows the standard pattern but releases nothing itself;
 * the Graphics is never disposed here, so it stays owned by whoever created it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    public class ProgressBarRenderEventArgs : IDisposable
    {
        #region Attributes

        private readonly Graphics graphics;
        private readonly ProgressBar progressBar;

        #endregion

        #region Constructors and Finalizers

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

        /// <summary>
        /// Runs only if Dispose was not called, since Dispose suppresses finalization; it passes
        /// false so that subclasses touch no managed objects from the finalizer thread.
        /// </summary>
        ~ProgressBarRenderEventArgs()
        {
            this.Dispose(false);
        }

        #endregion

        #region Properties

        ///<Summary>
        /// Get the graphics object.
        ///</Summary>
        public Graphics Graphics
        {
            get { return this.graphics; }
        }

        ///<Summary>
        /// Get the ProgressBar control.
        ///</Summary>
        public ProgressBar ProgressBar
        {
            get { return this.progressBar; }
        }

        #endregion

        #region Methods

        ///<Summary>
        /// Releases all resources used by this ProgressBarRenderEventArgs.
        ///</Summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        ///<Summary>
        /// Releases the unmanaged resources used by the
        /// ProgressBarRenderEventArgs and optionally releases
        /// the managed resources
        ///</Summary>
        ///<param name="disposing">
        /// true to release both managed and unmanaged resources;
        /// false to release only unmanaged resources
        ///</param> 
        protected virtual void Dispose(bool disposing)
        {
        }

        #endregion
    }
}
