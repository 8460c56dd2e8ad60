/*
 * Indexes for GetWindowLong; the non-negative entries are dialog-window offsets, the negative ones
 * standard window data.
 */
namespace Nokia.CareSuite.UI.Controls
{
    public enum GetWindowLongFlags
    {
        GWL_DLGPROC = 4,
        GWL_EXSTYLE = -20,
        GWL_HINSTANCE = -6,
        GWL_HWNDPARENT = -8,
        GWL_ID = -12,
        GWL_MSGRESULT = 0,
        GWL_STYLE = -16,
        GWL_USER = 8,
        GWL_USERDATA = -21,
        GWL_WNDPROC = -4,
    }
}
