/*
 * Window style bits and the GetWindowLong index of the style; the values match the native
 * constants.
 */
namespace Nokia.CareSuite.UI.Controls
{
    internal static class WindowStyles
    {
        public const int GWL_STYLE = -16;

        public const int WS_BORDER = 0x00800000;
        public const int WS_DLGFRAME = 0x00400000;
    }
}
