/*
 * Win32 constants used with the native calls: the HRESULT for success, the first private window
 * message number and the WM_SYSCOMMAND command codes.
 */
namespace Nokia.CareSuite.UI.Controls
{
    internal static class NativeMethods
    {
        public const int S_OK = 0;

        public const int WM_USER = 0x0400;
        public const int WM_SYSCOMMAND = 0x0112;

        public const int SC_MINIMIZE = 0xF020;
        public const int SC_MAXIMIZE = 0xF030;
        public const int SC_CLOSE = 0xF060;
        public const int SC_MOUSEMENU = 0xF090;
        public const int SC_RESTORE = 0xF120;
        public const int SC_HELP = 0xF180;
    }
}
