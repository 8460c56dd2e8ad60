/*
 * Managed mirror of the Win32 CREATESTRUCT. Field order follows the native layout, so cy precedes
 * cx and y precedes x, and pointer-sized fields use IntPtr.
 */
using System;

namespace Nokia.CareSuite.WinForms.Interop
{
    [Serializable]
    internal struct CREATESTRUCT
    {
        public IntPtr lpCreateParams;
        public IntPtr hInstance;
        public IntPtr hMenu;
        public IntPtr hwndParent;
        public int cy;
        public int cx;
        public int y;
        public int x;
        public int style;
        public IntPtr lpszName;
        public IntPtr lpszClass;
        public int dwExStyle;
    }
}
