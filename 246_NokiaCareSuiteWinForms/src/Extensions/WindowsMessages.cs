/*
 * The window messages the skinned form handles in its WndProc.
 */
namespace Nokia.CareSuite.WinForms.Extensions
{
    internal enum WindowsMessages
    {
        WM_CREATE = 0x0001,
        WM_SIZE = 0x0005,
        WM_SETTEXT = 0x000C,
        WM_GETMINMAXINFO = 0x0024,
        WM_COPYDATA = 0x004A,
        WM_STYLECHANGING = 0x007C,
        WM_NCCALCSIZE = 0x0083,
        WM_NCHITTEST = 0x0084,
        WM_NCPAINT = 0x0085,
        WM_NCACTIVATE = 0x0086,
        WM_NCMOUSEMOVE = 0x00A0,
        WM_NCLBUTTONDOWN = 0x00A1,
        WM_NCRBUTTONUP = 0x00A5,
        WM_TIMER = 0x0113,
        WM_MOUSEMOVE = 0x0200,
        WM_LBUTTONDOWN = 0x0201,
        WM_LBUTTONUP = 0x0202
    }
}
