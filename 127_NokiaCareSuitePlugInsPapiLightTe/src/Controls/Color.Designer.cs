using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;

namespace Nokia.CareSuite.PlugIns.PapiLightTest.Controls
{
    /// <summary>
    /// Color list for light control, which is used by TAF Light.
    /// </summary>
    public enum Color
    {
        White,
        Red,
        Green,
        Blue,
    }
}
