/*
 * Win32 constants for window creation, for the SetWindowPos z-order handles and for tooltip delay
 * selectors. The handles are static readonly because IntPtr cannot be const.
 */
using System;

namespace Nokia.CareSuite.Controls.Interop
{
    #region Constants

    internal static class NativeConstants
    {
        public const int CW_USEDEFAULT = unchecked((int)0x80000000);

        public static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
        public static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);

        public const int TTDT_AUTOMATIC = 0;
        public const int TTDT_RESHOW = 1;
        public const int TTDT_AUTOPOP = 2;
        public const int TTDT_INITIAL = 3;
    }

    #endregion
}
