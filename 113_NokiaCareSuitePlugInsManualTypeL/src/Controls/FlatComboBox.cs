/*
 * Combo box that turns on double buffering, flat style and full repaint on resize when it is
 * constructed.
 */
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls
{
    /// <summary>
    /// Flat style, double buffered combobox.
    /// </summary>
    public sealed class FlatComboBox : ComboBox
    {
        public FlatComboBox()
        {
            DoubleBuffered = true;
            FlatStyle = FlatStyle.Flat;

            SetStyle(ControlStyles.ResizeRedraw, true);
        }
    }
}
