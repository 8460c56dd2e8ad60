/*
 * The user32, gdi32 and dwmapi calls that the skinned form, its caption, the system menu and the
 * paint proxies make. Where user32 is not there (Mono outside Windows), PostMessage and
 * SendMessage carry out a form's WM_SYSCOMMAND (close, minimize, maximize, restore) the way the
 * window manager would, so that caption buttons and the system menu still act.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RECT = Nokia.CareSuite.UI.Controls.RECT;
using TrackPopupMenuFlags = Nokia.CareSuite.UI.Controls.TrackPopupMenuFlags;

namespace Nokia.CareSuite.WinForms.Interop
{
    internal static class SafeNativeMethods
    {
        internal const int WM_SYSCOMMAND = 0x0112;

        private const int SC_MASK = 0xFFF0;
        private const int SC_MINIMIZE = 0xF020;
        private const int SC_MAXIMIZE = 0xF030;
        private const int SC_CLOSE = 0xF060;
        private const int SC_RESTORE = 0xF120;

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool ClientToScreen(HandleRef hWnd, ref Point lpPoint);

        [DllImport("user32.dll")]
        internal static extern IntPtr DefWindowProc(HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("dwmapi.dll")]
        internal static extern int DwmSetWindowAttribute(HandleRef hwnd, DWMWINDOWATTRIBUTE dwAttribute, IntPtr pvAttribute, int cbAttribute);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetCapture();

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GetClientRect(HandleRef hWnd, out RECT lpRect);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetSystemMenu(HandleRef hWnd, [MarshalAs(UnmanagedType.Bool)] bool bRevert);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetWindowDC(HandleRef hWnd);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GetWindowRect(HandleRef hWnd, out RECT lpRect);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool InvalidateRect(HandleRef hWnd, IntPtr lpRect, [MarshalAs(UnmanagedType.Bool)] bool bErase);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool IsIconic(HandleRef hWnd);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool IsZoomed(HandleRef hWnd);

        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool PostMessageNative(HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool RedrawWindow(HandleRef hWnd, IntPtr lprcUpdate, HandleRef hrgnUpdate, RedrawWindowFlags flags);

        [DllImport("user32.dll")]
        internal static extern int ReleaseDC(HandleRef hWnd, IntPtr hDC);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool ScreenToClient(HandleRef hWnd, ref Point lpPoint);

        [DllImport("gdi32.dll")]
        internal static extern int SelectClipRgn(HandleRef hdc, HandleRef hrgn);

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessageNative(HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        internal static extern IntPtr SetCapture(HandleRef hWnd);

        [DllImport("user32.dll")]
        internal static extern IntPtr TrackPopupMenuEx(HandleRef hmenu, TrackPopupMenuFlags fuFlags, int x, int y, HandleRef hwnd, IntPtr lptpm);

        /// <summary>Gets a value indicating whether user32 can be called on this machine.</summary>
        internal static bool IsUser32Available
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        internal static bool PostMessage(HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            if (IsUser32Available)
            {
                return PostMessageNative(hWnd, msg, wParam, lParam);
            }

            Form form = Control.FromHandle(hWnd.Handle) as Form;
            if (form == null || msg != WM_SYSCOMMAND)
            {
                return false;
            }

            form.BeginInvoke((MethodInvoker)delegate { PerformSystemCommand(form, wParam.ToInt32()); });
            return true;
        }

        internal static IntPtr SendMessage(HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            if (IsUser32Available)
            {
                return SendMessageNative(hWnd, msg, wParam, lParam);
            }

            Form form = Control.FromHandle(hWnd.Handle) as Form;
            if (form != null && msg == WM_SYSCOMMAND)
            {
                PerformSystemCommand(form, wParam.ToInt32());
            }
            return IntPtr.Zero;
        }

        /// <summary>Carries out a system command on a form as the window manager does.</summary>
        private static void PerformSystemCommand(Form form, int command)
        {
            switch (command & SC_MASK)
            {
                case SC_CLOSE:
                    form.Close();
                    break;
                case SC_MINIMIZE:
                    form.WindowState = FormWindowState.Minimized;
                    break;
                case SC_MAXIMIZE:
                    form.WindowState = FormWindowState.Maximized;
                    break;
                case SC_RESTORE:
                    form.WindowState = FormWindowState.Normal;
                    break;
            }
        }
    }

    internal static class UnsafeNativeMethods
    {
        internal const int WM_PAINT = 0x000F;
        internal const int WM_ERASEBKGND = 0x0014;

        [DllImport("user32.dll")]
        internal static extern IntPtr GetForegroundWindow();
    }
}
