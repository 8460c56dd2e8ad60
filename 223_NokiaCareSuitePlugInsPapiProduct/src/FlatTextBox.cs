using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange
{
// Our custom FlatTextBox
public sealed class FlatTextBox : TextBox
{
    public FlatTextBox()
    {
        DoubleBuffered = true;

        // resize on change doesn't look right when anchored, so intie redraw instead
        SetStyle(ControlStyles.ResizeRedraw, true);
    }

}
}
