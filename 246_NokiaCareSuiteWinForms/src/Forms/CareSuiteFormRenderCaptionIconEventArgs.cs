using System;
using System.Drawing;

namespace Nokia.CareSuite.WinForms.Forms
{
    /// <summary>
    /// Provides data for the <see cref="CareSuiteFormRenderer.RenderCaptionIcon(CareSuiteFormRenderCaptionIconEventArgs)"/> method.
    /// </summary>
    /// <remarks>
    /// CareSuiteFormRenderCaptionIconEventArgs represents an object that allows control of size and
    /// painting of control areas.
    /// </remarks>
    public class CareSuiteFormRenderCaptionIconEventArgs : CareSuiteFormRenderEventArgs
    {
        #region Fields

        private readonly CaptionIcon icon;

        #endregion

        #region Properties

        /// <summary>
        /// Gets an instance of the <see cref="CaptionIcon"/> being rendered.
        /// </summary>
        public CaptionIcon CaptionIcon
        {
            get { return icon; }
        }	

        #endregion

        #region Constructors

        internal CareSuiteFormRenderCaptionIconEventArgs(CareSuiteForm form, CaptionIcon icon, Graphics graphics)
            : base(form, NotNull(icon).DisplayRectangle, graphics)
        {
            this.icon = icon;
        }

        #endregion

        #region Private Methods

        private static CaptionIcon NotNull(CaptionIcon captionIcon)
        {
            if (captionIcon == null)
                throw new ArgumentNullException("captionIcon");

            return captionIcon;
        }

        #endregion
    }
}
