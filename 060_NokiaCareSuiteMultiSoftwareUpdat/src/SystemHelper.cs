/*
 * Window helpers for the single-instance check in Main: brings the window of the copy that is
 * already running to the front.
 */
namespace Nokia.CareSuite.MultiSoftwareUpdater
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// System helper methods.
    /// </summary>
    internal static class SystemHelper
    {
        private const int SwRestore = 9;

        /// <summary>
        /// Brings to front the given window, restoring it when it is minimized.
        /// </summary>
        /// <param name="handle">A pointer to a window.</param>
        public static void BringToFront(IntPtr handle)
        {
            if (IsIconic(handle))
            {
                ShowWindow(handle, SwRestore);
            }

            SetForegroundWindow(handle);
        }

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool IsIconic(IntPtr hWnd);
    }
}
