/*
 * user32 functions that walk a control's child windows and read the foreground window.
 */
using System;
using System.Runtime.InteropServices;

namespace Nokia.CareSuite.UI.Controls
{
    internal static class UnsafeNativeMethods
    {
        /// <summary>
        /// Relationship codes for GetWindow.
        /// </summary>
        public enum GetCommand : uint
        {
            GW_HWNDFIRST = 0,
            GW_HWNDLAST = 1,
            GW_HWNDNEXT = 2,
            GW_HWNDPREV = 3,
            GW_OWNER = 4,
            GW_CHILD = 5
        }

        [DllImport("user32.dll")]
        public static extern IntPtr GetWindow(IntPtr hWnd, GetCommand uCmd);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int GetClassName(IntPtr hWnd, char[] lpClassName, int nMaxCount);

        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();
    }
}
