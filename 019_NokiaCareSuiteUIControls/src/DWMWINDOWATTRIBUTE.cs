/*
 * Attribute identifiers for the Desktop Window Manager's window attribute calls. The values must
 * match the native enumeration, and DWMWA_LAST is an end marker, not a real attribute.
 */
namespace Nokia.CareSuite.UI.Controls
{
    public enum DWMWINDOWATTRIBUTE
    {
        DWMWA_ALLOW_NCPAINT = 4,
        DWMWA_CAPTION_BUTTON_BOUNDS = 5,
        DWMWA_DISALLOW_PEEK = 11,
        DWMWA_EXCLUDED_FROM_PEEK = 12,
        DWMWA_EXTENDED_FRAME_BOUNDS = 9,
        DWMWA_FLIP3D_POLICY = 8,
        DWMWA_FORCE_ICONIC_REPRESENTATION = 7,
        DWMWA_HAS_ICONIC_BITMAP = 10,
        DWMWA_LAST = 13,
        DWMWA_NCRENDERING_ENABLED = 1,
        DWMWA_NCRENDERING_POLICY = 2,
        DWMWA_NONCLIENT_RTL_LAYOUT = 6,
        DWMWA_TRANSITIONS_FORCEDISABLED = 3
    }
}
