/*
 * Drawing arguments for the caption icon; the affected bounds are taken from the icon's
 * DisplayRectangle.
 */
using System;
using System.Drawing;

namespace Nokia.CareSuite.UI.Controls
{
    public class CareSuiteFormRenderCaptionIconEventArgs : CareSuiteFormRenderEventArgs
    {        
        internal CareSuiteFormRenderCaptionIconEventArgs(CareSuiteForm form, CaptionIcon icon, Graphics graphics) : base(form, NotNull(icon).DisplayRectangle, graphics) 
        {
            this.icon = icon;
        }

        public CaptionIcon CaptionIcon
        {
            get { return this.icon; }
        }

        /// <summary>
        /// The check runs inside the base-constructor call, before DisplayRectangle is read; a
        /// check in the constructor body would come too late to stop that dereference.
        /// </summary>
        private static CaptionIcon NotNull(CaptionIcon captionIcon)
        {
            if (captionIcon == null)
            {
                throw new ArgumentNullException("captionIcon");
            }

            return captionIcon;
        }

        private readonly CaptionIcon icon;        
    }
}
