using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;

namespace Nokia.CareSuite.Controls.Interop
{
    internal partial class UnsafeNativeMethods
    {
        /// <summary>
        /// POINT is passed in and out, so the client coordinates are replaced in place by screen
        /// coordinates.
        /// </summary>
        [SuppressUnmanagedCodeSecurity()]
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool ClientToScreen(
            System.Runtime.InteropServices.HandleRef hWnd,
#pragma warning restore 1591
            [In()] [Out()] ref POINT pt
        );

        /// <summary>
        /// With GA_ROOT this returns the root window above hwnd, which Show compares with
        /// GetActiveWindow.
        /// </summary>
        [SuppressUnmanagedCodeSecurity()]
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member
        [DllImport("user32.dll")]
        public static extern IntPtr GetAncestor(
#pragma warning restore 1591
            HandleRef hwnd,
            GetAncestor_gaFlags gaFlags
        );

        [SuppressUnmanagedCodeSecurity()]
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member
        [DllImport("user32.dll")]
        public static extern IntPtr GetActiveWindow(
#pragma warning restore 1591
        );

        /// <summary>
        /// The string lParam overload is used for TTM_SETTITLE, and for TTM_POP with null, which
        /// marshals as a null pointer.
        /// </summary>
        [SuppressUnmanagedCodeSecurity()]
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member
        [DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern IntPtr SendMessage(
#pragma warning restore 1591
            System.Runtime.InteropServices.HandleRef hWnd,
            TTM Msg,
            IntPtr wParam,
            string lParam
        );
        

        [SuppressUnmanagedCodeSecurity()]
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member
        [DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern IntPtr SendMessage(
#pragma warning restore 1591
            System.Runtime.InteropServices.HandleRef hWnd,
            TTM Msg,
            IntPtr wParam,
            IntPtr lParam
        );

        /// <summary>
        /// TOOLINFO goes by reference, so TTM_GETTOOLINFOW can fill it and its lpszText is
        /// marshalled as a wide string.
        /// </summary>
        [SuppressUnmanagedCodeSecurity()]
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member
        [DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern IntPtr SendMessage(
#pragma warning restore 1591
            System.Runtime.InteropServices.HandleRef hWnd,
            TTM Msg,
            IntPtr wParam,
            ref TOOLINFO lParam
        );

        [SuppressUnmanagedCodeSecurity()]
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(
#pragma warning restore 1591
            System.Runtime.InteropServices.HandleRef hWnd,
            TTM Msg,
            int wParam,
            IntPtr lParam
        );

        [SuppressUnmanagedCodeSecurity()]
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(
#pragma warning restore 1591
            System.Runtime.InteropServices.HandleRef hWnd,
            TTM Msg,
            IntPtr wParam,
            int lParam
        );

        /// <summary>
        /// ExactSpelling binds to the export named SetWindowPos exactly, without searching for A or
        /// W suffixed names.
        /// </summary>
        [SuppressUnmanagedCodeSecurity()]
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member
        [DllImport("user32.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetWindowPos(
#pragma warning restore 1591
            System.Runtime.InteropServices.HandleRef hWnd,
            System.Runtime.InteropServices.HandleRef hWndInsertAfter,
            int X,
            int Y,
            int cx,
            int cy,
            SetWindowPos_uFlags uFlags
        );
    }
}
