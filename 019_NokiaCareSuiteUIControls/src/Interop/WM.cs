/*
 * Window message numbers handled by the skinned form; the values match the native WM_ constants.
 */
namespace Nokia.CareSuite.UI.Controls
{
    internal static class WM
    {
        public const int WM_CREATE = 0x0001;
        public const int WM_SIZE = 0x0005;
        public const int WM_SETTEXT = 0x000C;
        public const int WM_GETMINMAXINFO = 0x0024;
        public const int WM_COPYDATA = 0x004A;
        public const int WM_STYLECHANGING = 0x007C;
        public const int WM_NCCALCSIZE = 0x0083;
        public const int WM_NCHITTEST = 0x0084;
        public const int WM_NCPAINT = 0x0085;
        public const int WM_NCACTIVATE = 0x0086;
        public const int WM_NCMOUSEMOVE = 0x00A0;
        public const int WM_NCLBUTTONDOWN = 0x00A1;
        public const int WM_NCRBUTTONUP = 0x00A5;
        public const int WM_MOUSEMOVE = 0x0200;
        public const int WM_LBUTTONUP = 0x0202;
    }
}
