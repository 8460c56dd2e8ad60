/*
 * Window style bits, the HRESULT values and the DWM non-client rendering policy that the skinned
 * form uses when it takes the caption over from the system.
 */
using System;
using System.Runtime.InteropServices;

namespace Nokia.CareSuite.WinForms.Interop
{
    [Flags]
    internal enum WindowStyles : uint
    {
        WS_BORDER = 0x00800000,
        WS_DLGFRAME = 0x00400000,
        WS_CAPTION = WS_BORDER | WS_DLGFRAME
    }

    internal enum HResult
    {
        S_OK = 0,
        S_FALSE = 1
    }

    /// <summary>The DWMNCRENDERINGPOLICY value passed to DwmSetWindowAttribute.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct DWMNCRENDERINGPOLICY
    {
        public static readonly DWMNCRENDERINGPOLICY DWMNCRP_USEWINDOWSTYLE = new DWMNCRENDERINGPOLICY(0);
        public static readonly DWMNCRENDERINGPOLICY DWMNCRP_DISABLED = new DWMNCRENDERINGPOLICY(1);
        public static readonly DWMNCRENDERINGPOLICY DWMNCRP_ENABLED = new DWMNCRENDERINGPOLICY(2);

        private readonly int value;

        private DWMNCRENDERINGPOLICY(int value)
        {
            this.value = value;
        }

        /// <summary>Copies the policy to unmanaged memory; the caller frees it with FreeHGlobal.</summary>
        public static IntPtr AllocHGlobal(DWMNCRENDERINGPOLICY policy)
        {
            IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(DWMNCRENDERINGPOLICY)));
            Marshal.StructureToPtr(policy, p, false);
            return p;
        }
    }
}
