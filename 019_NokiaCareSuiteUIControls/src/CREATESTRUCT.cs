/*
 * Mirrors the Win32 CREATESTRUCT passed with window-creation messages; field order must stay as is
 * to match native memory.
 */
using System;

namespace Nokia.CareSuite.UI.Controls
{
    [Serializable]
    public struct CREATESTRUCT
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
