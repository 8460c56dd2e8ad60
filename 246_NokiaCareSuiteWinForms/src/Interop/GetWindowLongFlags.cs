/*
 * Index values for Win32 GetWindowLong and SetWindowLong. The negative values select general
 * window data, and 0, 4 and 8 are dialog-box offsets.
 */
namespace Nokia.CareSuite.WinForms.Interop
{
    internal enum GetWindowLongFlags
    {
        GWL_WNDPROC = -4,
        GWL_HINSTANCE = -6,
        GWL_HWNDPARENT = -8,
        GWL_STYLE = -16,
        GWL_EXSTYLE = -20,
        GWL_USERDATA = -21,
        GWL_ID = -12,
        GWL_MSGRESULT = 0,
        GWL_DLGPROC = 4,
        GWL_USER = 8
    }
}
