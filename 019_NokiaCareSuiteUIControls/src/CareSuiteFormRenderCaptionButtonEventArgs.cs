/*
 * Drawing arguments for one caption button; the form and bounds come from the button itself, so
 * callers pass only the button and the Graphics.
 */
using System;
using System.Drawing;

namespace Nokia.CareSuite.UI.Controls
{
    public class CareSuiteFormRenderCaptionButtonEventArgs : CareSuiteFormRenderEventArgs
    {        
        internal CareSuiteFormRenderCaptionButtonEventArgs(CaptionButton captionButton, Graphics graphics) : base(NotNull(captionButton).OwnerForm, captionButton.DisplayRectangle, graphics) 
        {            
            this.captionButton = captionButton;
        }

        public CaptionButton CaptionButton
        {
            get { return this.captionButton; }
        }
        
        /// <summary>
        /// This runs inside the base-constructor call, before captionButton is dereferenced for its
        /// form and rectangle, so a null button raises ArgumentNullException.
        /// </summary>
        private static CaptionButton NotNull(CaptionButton captionButton)
        {
            if (captionButton == null)
            {
                throw new ArgumentNullException("captionButton");
            }

            return captionButton;
        }

        private readonly CaptionButton captionButton;                
    }
}
