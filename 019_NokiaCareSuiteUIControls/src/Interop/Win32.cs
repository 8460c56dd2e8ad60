/*
 * Window message numbers used by the paint proxies; the values match the native WM_ constants.
 */
namespace Nokia.CareSuite.UI.Controls
{
    internal static class Win32
    {
        internal static class MessageType
        {
            public const int WM_TIMER = 0x0113;
            public const int WM_LBUTTONDOWN = 0x0201;
            public const int WM_LBUTTONUP = 0x0202;
        }
    }
}
