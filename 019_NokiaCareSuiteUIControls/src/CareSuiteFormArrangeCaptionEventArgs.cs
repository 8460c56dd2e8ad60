/*
 * Carries the inputs for arranging a form's caption: the caption rectangle, plus the button
 * collection, text and icon to lay out inside it. Both constructors are internal, so handlers only
 * receive instances and never build them. The array overload wraps its array in a new collection
 * and then runs the same checks as the main constructor. All four values sit in read-only fields
 * and never change after construction.
 */
using System;
using System.Drawing;

namespace Nokia.CareSuite.UI.Controls
{
    public class CareSuiteFormArrangeCaptionEventArgs : CareSuiteFormEventArgs
    {        
        /// <summary>
        /// Buttons, text and icon must not be null, and each throws ArgumentNullException
        /// otherwise. The rectangle is a value type and is stored as given, even when empty.
        /// </summary>
        internal CareSuiteFormArrangeCaptionEventArgs(CareSuiteForm form, RectangleF captionRectangle, CaptionButtonCollection captionButtons, CaptionText captionText, CaptionIcon captionIcon)
            : base(form) 
        {
            if (captionButtons == null)
            {
                throw new ArgumentNullException("captionButtons");
            }

            if (captionText == null)
            {
                throw new ArgumentNullException("captionText");
            }

            if (captionIcon == null)
            {
                throw new ArgumentNullException("captionIcon");
            }

            this.captionDisplayRectangle = captionRectangle;
            this.captionButtons = captionButtons;
            this.captionText = captionText;
            this.captionIcon = captionIcon;
        }

        internal CareSuiteFormArrangeCaptionEventArgs(CareSuiteForm form, RectangleF captionRectangle, CaptionButton[] captionButtons, CaptionText captionText, CaptionIcon captionIcon)
            : this(form, captionRectangle, new CaptionButtonCollection(captionButtons), captionText, captionIcon)
        {
        }

        public CaptionButtonCollection CaptionButtons
        {
            get { return this.captionButtons; }
        }        

        public RectangleF CaptionDisplayRectangle
        {
            get { return this.captionDisplayRectangle; }
        }        

        public CaptionIcon CaptionIcon
        {
            get { return this.captionIcon; }
        }
        
        public CaptionText CaptionText
        {
            get { return this.captionText; }
        }

        private readonly CaptionButtonCollection captionButtons;
        private readonly RectangleF captionDisplayRectangle;
        private readonly CaptionIcon captionIcon;
        private readonly CaptionText captionText;
    }
}
