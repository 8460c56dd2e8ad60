/*
 * Declares comctl32's InitCommonControlsEx, which registers the common-control window classes
 * chosen by dwICC. CreateHandle calls it before creating its tooltip window.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Nokia.CareSuite.Controls.Interop
{
    internal partial class UnsafeNativeMethods
    {
        [SuppressUnmanagedCodeSecurity()]
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member
        [DllImport("comctl32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool InitCommonControlsEx(
#pragma warning restore 1591
            [In] ref INITCOMMONCONTROLSEX lpInitCtrls
        );
    }
}
