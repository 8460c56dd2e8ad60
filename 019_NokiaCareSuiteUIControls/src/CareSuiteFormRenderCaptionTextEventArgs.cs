/*
 * Drawing arguments for the caption text; the affected bounds are taken from the text's
 * DisplayRectangle.
 */
using System;
using System.Drawing;

namespace Nokia.CareSuite.UI.Controls
{
    public class CareSuiteFormRenderCaptionTextEventArgs : CareSuiteFormRenderEventArgs
    {        
        internal CareSuiteFormRenderCaptionTextEventArgs(CareSuiteForm form, CaptionText text, Graphics graphics) : base(form, NotNull(text).DisplayRectangle, graphics) 
        {            
            this.text = text;            
        }        

        public CaptionText CaptionText
        {
            get { return this.text; }
        }

        /// <summary>
        /// The check runs inside the base-constructor call, before DisplayRectangle is read; a
        /// check in the constructor body would run only after that dereference.
        /// </summary>
        private static CaptionText NotNull(CaptionText captionText) 
        {
            if (captionText == null)
            {
                throw new ArgumentNullException("captionText");
            }

            return captionText;
        }

        private readonly CaptionText text;
    }
}
