/*
 * Base arguments for form drawing events, pairing the Graphics to draw with and the affected
 * rectangle. The Graphics must not be null, the rectangle is kept as passed, and both are
 * read-only afterwards.
 */
using System;
using System.Drawing;

namespace Nokia.CareSuite.UI.Controls
{
    public class CareSuiteFormRenderEventArgs : CareSuiteFormEventArgs
    {                
        internal CareSuiteFormRenderEventArgs(CareSuiteForm form, RectangleF affectedBounds, Graphics graphics) : base(form) 
        {            
            if (graphics == null)
            {
                throw new ArgumentNullException("graphics");
            }

            this.affectedBounds = affectedBounds;
            this.graphics = graphics;
        }

        public RectangleF AffectedBounds
        {
            get { return this.affectedBounds; }
        }

        public Graphics Graphics
        {
            get { return this.graphics; }
        }

        private readonly Graphics graphics;
        private readonly RectangleF affectedBounds;
    }
}
