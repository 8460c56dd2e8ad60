/*
 * Results a window returns for WM_NCHITTEST; the values match the native HT constants.
 */
using System;

namespace Nokia.CareSuite.UI.Controls
{
    public static class WmNCHitTestResult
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
