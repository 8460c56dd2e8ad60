/*
 * Window message numbers the paint proxies react to; the values match the native WM_ constants.
 */
namespace Nokia.CareSuite.UI.Controls
{
    internal static class WindowMessages
    {
        public const int WM_PAINT = 0x000F;
        public const int WM_ERASEBKGND = 0x0014;
    }
}
