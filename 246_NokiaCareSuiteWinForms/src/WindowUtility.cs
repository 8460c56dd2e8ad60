using System;
using System.Drawing;
using System.Windows.Forms;

using Nokia.CareSuite.WinForms.Interop;
using RECT = Nokia.CareSuite.UI.Controls.RECT;



namespace Nokia.CareSuite.WinForms
{
    /// <summary>
    /// Provides utility methods for manipulating windows.
    /// </summary>
    public static class WindowUtility
    {
        #region Methods

        /// <summary>
        /// Converts a point relative to the client area of the specified window to a relative to the upper-left corner of the
        /// screen.
        /// </summary>
        /// <param name="window"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public static Point ClientToScreen(IWin32Window window, Point point)
        {
            SafeNativeMethods.ClientToScreen(new System.Runtime.InteropServices.HandleRef(window, window.Handle), ref point);
            return point;
        }

        /// <summary>
        /// Converts a point relative to the client area of the specified window to a relative to the upper-left corner of the
        /// specified window.
        /// </summary>
        /// <param name="window"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public static Point ClientToWindow(IWin32Window window, Point point)
        {
            return ScreenToWindow(window, ClientToScreen(window, point));
        }

        /// <summary>
        /// Retrieves the client area of the specified window in Client Coordinates.
        /// </summary>
        public static Rectangle GetClientRectangle(IWin32Window window)
        {
            return GetClientRectangle(window, RectangleOrigin.Client);
        }

        /// <summary>
        /// Retrieves the client area of the specified window in the specified Coordinate Origin format.
        /// </summary>
        /// <param name="window"></param>
        /// <returns></returns>
        public static Rectangle GetClientRectangle(IWin32Window window, RectangleOrigin origin)
        {
            RECT rect;
            SafeNativeMethods.GetClientRect(new System.Runtime.InteropServices.HandleRef(window, window.Handle), out rect);

            if (origin == RectangleOrigin.Window)
            {
                Point p = ClientToWindow(window, new Point(0, 0));
                rect.Offset(p.X, p.Y);
            }
            else if (origin == RectangleOrigin.Screen)
            {
                Point p = ClientToScreen(window, new Point(0, 0));
                rect.Offset(p.X, p.Y);
            }

            return (Rectangle)rect;
        }

        /// <summary>
        /// Retrieves the window area of the specified window in Screen Coordinates.
        /// </summary>
        public static Rectangle GetWindowRectangle(IWin32Window window)
        {
            return GetWindowRectangle(window, RectangleOrigin.Screen);
        }

        /// <summary>
        /// Retrieves the window area of the specified window in the specified Coordinate Origin format.
        /// </summary>
        /// <param name="window"></param>
        /// <returns></returns>
        public static Rectangle GetWindowRectangle(IWin32Window window, RectangleOrigin origin)
        {
            RECT rect;
            SafeNativeMethods.GetWindowRect(new System.Runtime.InteropServices.HandleRef(window, window.Handle), out rect);

            if (origin == RectangleOrigin.Window)
            {
                rect.Offset(-rect.left, -rect.top);
            }
            else if (origin == RectangleOrigin.Client)
            {
                Point p = ClientToScreen(window, new Point(0, 0));
                rect.Offset(-p.X, -p.Y);
            }

            return (Rectangle)rect;
        }

        /// <summary>
        /// Retrieves the visibility state of the specified window.
        /// </summary>
        /// <returns></returns>
        public static FormWindowState GetWindowState(IWin32Window window)
        {
            if (SafeNativeMethods.IsZoomed(new System.Runtime.InteropServices.HandleRef(window, window.Handle)))
            {
                return FormWindowState.Maximized;
            }
            else if (SafeNativeMethods.IsIconic(new System.Runtime.InteropServices.HandleRef(window, window.Handle)))
            {
                return FormWindowState.Minimized;
            }
            else
            {
                return FormWindowState.Normal;
            }
        }

        /// <summary>
        /// Determines whether the specified window is the foreground window.
        /// </summary>
        /// <param name="window"></param>
        /// <returns></returns>
        public static bool IsForegroundWindow(IWin32Window window)
        {
            IntPtr foregroundWindow = UnsafeNativeMethods.GetForegroundWindow();
            return (window.Handle == foregroundWindow);
        }

        /// <summary>
        /// Converts a point relative to the upper-left corner of the screen to a relative to the client area of the specified
        /// window.
        /// </summary>
        /// <param name="window"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public static Point ScreenToClient(IWin32Window window, Point point)
        {
            SafeNativeMethods.ScreenToClient(new System.Runtime.InteropServices.HandleRef(window, window.Handle), ref point);
            return point;
        }

        /// <summary>
        /// Converts a point relative to the upper-left corner of the screen to a relative to the upper-left corner of the
        /// specified window.
        /// </summary>
        /// <param name="window"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public static Point ScreenToWindow(IWin32Window window, Point point)
        {
            Rectangle windowRectangle = GetWindowRectangle(window);

            point.Offset(-windowRectangle.Left, -windowRectangle.Top);
            return point;
        }

        /// <summary>
        /// Converts a point relative to the upper-left corner of the specified window to a relative to the client area of the
        /// specified window.
        /// </summary>
        /// <param name="window"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public static Point WindowToClient(IWin32Window window, Point point)
        {
            return ScreenToClient(window, WindowToScreen(window, point));
        }

        /// <summary>
        /// Converts a point relative to the upper-left corner of the specified window to a relative to the upper-left corner
        /// of the screen.
        /// </summary>
        /// <param name="window"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public static Point WindowToScreen(IWin32Window window, Point point)
        {
            Rectangle windowRectangle = GetWindowRectangle(window);

            point.Offset(windowRectangle.Left, windowRectangle.Top);
            return point;
        }
        #endregion
    }
}
