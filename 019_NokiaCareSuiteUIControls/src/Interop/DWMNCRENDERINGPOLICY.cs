/*
 * Value block for the DWMWA_NCRENDERING_POLICY window attribute. AllocHGlobal puts a policy value
 * in unmanaged memory for DwmSetWindowAttribute; the caller frees it with Marshal.FreeHGlobal.
 */
using System;
using System.Runtime.InteropServices;

namespace Nokia.CareSuite.UI.Controls
{
    [StructLayout(LayoutKind.Sequential)]
    public struct DWMNCRENDERINGPOLICY
    {
        public const int DWMNCRP_DISABLED = 1;

        public int Policy;

        public static IntPtr AllocHGlobal(int policy)
        {
            IntPtr pointer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(DWMNCRENDERINGPOLICY)));
            Marshal.StructureToPtr(new DWMNCRENDERINGPOLICY { Policy = policy }, pointer, false);
            return pointer;
        }
    }
}
