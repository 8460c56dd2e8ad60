/*
 * The label of the CareSuite dialogs: drawn on a transparent background, and sized to its text
 * the way AutoSizeMode asks.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Controls
{
    public class CareSuiteLabel : Label
    {
        public CareSuiteLabel()
        {
            BackColor = Color.Transparent;
        }

        public AutoSizeMode AutoSizeMode
        {
            get { return GetAutoSizeMode(); }
            set { SetAutoSizeMode(value); }
        }
    }
}
