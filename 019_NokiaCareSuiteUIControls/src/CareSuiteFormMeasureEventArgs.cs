/*
 * Gives measure handlers a fixed available size and a settable preferred size for the form. The
 * preferred size starts as SizeF.Empty (0 by 0) until a handler assigns it.
 */
using System.Drawing;

namespace Nokia.CareSuite.UI.Controls
{
    public class CareSuiteFormMeasureEventArgs : CareSuiteFormEventArgs
    {        
        internal CareSuiteFormMeasureEventArgs(CareSuiteForm form, SizeF availableSize) : base(form) 
        {                    
            this.availableSize = availableSize;
            this.PreferredSize = SizeF.Empty;
        }

        public SizeF AvailableSize
        {
            get { return this.availableSize; }
        }

        public SizeF PreferredSize
        {
            get; 
            set;
        }

        private readonly SizeF availableSize;
    }
}
