using System;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls
{
    /// <summary>
    /// Double buffered textbox derived from the <c>TextBox</c> class.
    /// </summary>
    public sealed class FlatTextBox : TextBox
    {
        /// <summary>
        /// Double buffering and redraw on resize cut flicker when the header moves and resizes this
        /// box on each paint.
        /// </summary>
        public FlatTextBox()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }
    }
}
