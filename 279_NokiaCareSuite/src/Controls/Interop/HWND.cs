using System.Drawing;
using System.Runtime.InteropServices;

namespace Nokia.CareSuite.Controls.Interop
{
    #region Enumerations

    [System.Flags]
    internal enum SetWindowPos_uFlags : uint
    {
        SWP_ASYNCWINDOWPOS = 0x4000,
        SWP_DEFERERASE = 0x2000,
        SWP_DRAWFRAME = 0x0020,
        SWP_FRAMECHANGED = 0x0020,
        SWP_HIDEWINDOW = 0x0080,
        SWP_NOACTIVATE = 0x0010,
        SWP_NOCOPYBITS = 0x0100,
        SWP_NOMOVE = 0x0002,
        SWP_NOOWNERZORDER = 0x0200,
        SWP_NOREDRAW = 0x0008,
        SWP_NOREPOSITION = 0x0200,
        SWP_NOSENDCHANGING = 0x0400,
        SWP_NOSIZE = 0x0001,
        SWP_NOZORDER = 0x0004,
        SWP_SHOWWINDOW = 0x0040,
    }

    #endregion

    #region INITCOMMONCONTROLSEX

    [StructLayoutAttribute(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    internal struct INITCOMMONCONTROLSEX
    {
        public int dwSize;             // size of this structure
        public INITCOMMONCONTROLSEX_dwICC dwICC;            // flags indicating which classes to be initialized

    }

    #endregion

    #region POINT

    [StructLayoutAttribute(LayoutKind.Sequential)]
    internal partial struct POINT
    {

        public int x;

        public int y;
    }

    #endregion

    #region TOOLINFO

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    internal struct TOOLINFO
    {
        /// <summary>
        /// Size of the structure, in bytes.
        /// </summary>
        public int cbSize;

        /// <summary>
        /// Style flags. This member can be a combination of style flags.
        /// </summary>
        public TOOLINFO_uFlags uFlags;

        /// <summary>
        /// Handle to the window (or control) that contains the tool.
        /// </summary>
        public System.IntPtr hwnd;

        /// <summary>
        /// Application-defined identifier for the tool.
        /// </summary>
        public System.IntPtr uId;

        /// <summary>
        /// Bounding rectangle coordinates of the tool, in client coordinates of the control specified by the hwnd member.
        /// </summary>
        public Nokia.CareSuite.UI.Controls.RECT rect;

        /// <summary>
        /// Handle to the instance that contains the string resource for the tool. This member must be set to <see langword="null"/> if
        /// <see cref="TOOLINFO.lpszText" /> is a pointer to a buffer containing the text.
        /// </summary>
        public System.IntPtr hinst;

        /// <summary>
        /// String resource identifier or the address of a buffer that contains the text for the tip.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string lpszText;

        /// <summary>
        /// 32-bit application-defined value associated with the tool.
        /// </summary>
        public System.IntPtr lParam;
        
        /// <summary>
        /// Reserved.
        /// </summary>
        public System.IntPtr Reserved;
    }
    #endregion

    #region TOOL_WINDOW_CLASS_ATTRIBUTES

    [System.Flags]
    internal enum TOOLTIP_WINDOW_STYLES
    {
        TTS_ALWAYSTIP                 = 0x00000001,
        TTS_NOPREFIX                  = 0x00000002,
        TTS_NOANIMATE                 = 0x00000010,
        TTS_NOFADE                    = 0x00000020,
        TTS_BALLOON                   = 0x00000040,
        TTS_CLOSE                     = 0x00000080,
        TTS_USEVISUALSTYLE            = 0x00000100
    }

    #endregion

    #region TOOLINFO_uFlags

    [System.Flags]
    internal enum TOOLINFO_uFlags : uint
    {
        TTF_ABSOLUTE                  = 0x0080,
        TTF_CENTERTIP                 = 0x0002,
        TTF_DI_SETITEM                = 0x8000,
        TTF_IDISHWND                  = 0x0001,
        TTF_PARSELINKS                = 0x1000,
        TTF_RTLREADING                = 0x0004,
        TTF_SUBCLASS                  = 0x0010,
        TTF_TRACK                     = 0x0020,
        TTF_TRANSPARENT               = 0x0100
    }

    #endregion
}
