/*
 * A scrolling panel that keeps its scroll position when a child control gets the focus, instead
 * of jumping to bring that child into view.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls.Buttons
{
    /// <summary>
    /// Panel that does not scroll to the focused child.
    /// </summary>
    public class CustomScrollablePanel : Panel
    {
        protected override Point ScrollToControl(Control activeControl)
        {
            return DisplayRectangle.Location;
        }
    }
}
