using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange
{
// Flat filter combobox
public sealed class FlatComboBox : ComboBox
{
    public FlatComboBox()
    {
        DoubleBuffered = true;

        // flat setting does not work without this
        FlatStyle = FlatStyle.Flat;

        // resize on change doesn't look right when anchored, so intie redraw instead
        SetStyle(ControlStyles.ResizeRedraw, true);
    }
}
}
