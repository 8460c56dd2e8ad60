/*
 * Mirrors the Win32 NCCALCSIZE_PARAMS given with WM_NCCALCSIZE; field order matters.
 */
using System;

namespace Nokia.CareSuite.UI.Controls
{
    [Serializable]
    struct NCCALCSIZE_PARAMS
    {
        public RECT rgrc0;
        public RECT rgrc1;
        public RECT rgrc2;
        public IntPtr lppos;
    }
}
