/*
 * Native constants of the tooltip control, GetAncestor, InitCommonControlsEx and the mouse messages that the balloon tool tip uses.
 */
namespace Nokia.CareSuite.Controls.Interop
{
    /// <summary>
    /// Tooltip control messages (commctrl.h), WM_USER based.
    /// </summary>
    internal enum TTM : int
    {
        TTM_TRACKACTIVATE = 0x0400 + 17,
        TTM_TRACKPOSITION = 0x0400 + 18,
        TTM_SETTIPBKCOLOR = 0x0400 + 19,
        TTM_SETTIPTEXTCOLOR = 0x0400 + 20,
        TTM_SETMAXTIPWIDTH = 0x0400 + 24,
        TTM_POP = 0x0400 + 28,
        TTM_UPDATE = 0x0400 + 29,
        TTM_SETTITLE = 0x0400 + 33,
        TTM_ADDTOOLW = 0x0400 + 50,
        TTM_DELTOOLW = 0x0400 + 51,
        TTM_GETTOOLINFOW = 0x0400 + 53,
        TTM_UPDATETIPTEXTW = 0x0400 + 57
    }

    /// <summary>
    /// Flags of GetAncestor (winuser.h).
    /// </summary>
    internal enum GetAncestor_gaFlags : uint
    {
        GA_ROOT = 2
    }

    /// <summary>
    /// Control classes for InitCommonControlsEx (commctrl.h).
    /// </summary>
    internal enum INITCOMMONCONTROLSEX_dwICC : uint
    {
        ICC_TAB_CLASSES = 0x00000008
    }

    /// <summary>
    /// Window messages (winuser.h) that the tool tip window handles.
    /// </summary>
    internal static class NativeMethodsCT
    {
        public const int WM_LBUTTONDOWN = 0x0201;
        public const int WM_RBUTTONDOWN = 0x0204;
    }
}
