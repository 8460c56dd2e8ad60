/*
 * Managed layout of Win32 NCCALCSIZE_PARAMS: three RECTs followed by a pointer to window position
 * data.
 */
using System;
using RECT = Nokia.CareSuite.UI.Controls.RECT;

namespace Nokia.CareSuite.WinForms.Interop
{
    [Serializable]
    internal struct NCCALCSIZE_PARAMS
    {
        public RECT rgrc0;
        public RECT rgrc1;
        public RECT rgrc2;

        public IntPtr lppos;
    }
}
