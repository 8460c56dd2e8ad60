/*
 * A combo box that drops mouse-wheel messages before they reach the standard ComboBox handling, so
 * scrolling over it never changes the selection.
 */
namespace Nokia.CareSuite.PlugIns.WezenProductMode.Controls
{
    using System.Diagnostics;
    using System.Windows.Forms;

    internal sealed class ProductModeSelectionComboBox : ComboBox
    {
        private const int WM_MOUSEWHEEL = 522;

        [DebuggerStepThrough]
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_MOUSEWHEEL)
            {
                // Returning without calling base discards the message entirely.
                return;
            }

            base.WndProc(ref m);
        }
    }
}
