/*
 * The window messages the skinned form handles in its WndProc, and the WM_NCHITTEST results it
 * returns (as message results, hence IntPtr).
 */
using System;

namespace Nokia.CareSuite.WinForms.Extensions
{
    internal enum WindowsMessages
    {
        WM_CREATE = 0x0001,
        WM_SIZE = 0x0005,
        WM_SETTEXT = 0x000C,
        WM_GETMINMAXINFO = 0x0024,
        WM_COPYDATA = 0x004A,
        WM_STYLECHANGING = 0x007C,
        WM_NCCALCSIZE = 0x0083,
        WM_NCHITTEST = 0x0084,
        WM_NCPAINT = 0x0085,
        WM_NCACTIVATE = 0x0086,
        WM_NCMOUSEMOVE = 0x00A0,
        WM_NCLBUTTONDOWN = 0x00A1,
        WM_NCRBUTTONUP = 0x00A5,
        WM_TIMER = 0x0113,
        WM_MOUSEMOVE = 0x0200,
        WM_LBUTTONDOWN = 0x0201,
        WM_LBUTTONUP = 0x0202
    }

    internal static class WmNCHitTestResult
    {
        public static readonly IntPtr HTERROR = new IntPtr(-2);
        public static readonly IntPtr HTNOWHERE = new IntPtr(0);
        public static readonly IntPtr HTCLIENT = new IntPtr(1);
        public static readonly IntPtr HTCAPTION = new IntPtr(2);
        public static readonly IntPtr HTSYSMENU = new IntPtr(3);
        public static readonly IntPtr HTLEFT = new IntPtr(10);
        public static readonly IntPtr HTRIGHT = new IntPtr(11);
        public static readonly IntPtr HTTOP = new IntPtr(12);
        public static readonly IntPtr HTTOPLEFT = new IntPtr(13);
        public static readonly IntPtr HTTOPRIGHT = new IntPtr(14);
        public static readonly IntPtr HTBOTTOM = new IntPtr(15);
        public static readonly IntPtr HTBOTTOMLEFT = new IntPtr(16);
        public static readonly IntPtr HTBOTTOMRIGHT = new IntPtr(17);
        public static readonly IntPtr HTBORDER = new IntPtr(18);
    }
}
