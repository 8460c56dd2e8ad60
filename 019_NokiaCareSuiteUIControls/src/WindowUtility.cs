/*
 * Converts points and rectangles between three spaces of a native window: screen, client with its
 * origin at the client area's top-left, and window with its origin at the outer top-left including
 * the frame. It also reports maximized, minimized and foreground state. Client and screen convert
 * natively; window and screen convert by offsetting with the window rectangle, so window-to-client
 * goes through the screen. HandleRef keeps the managed window alive for the duration of each
 * native call.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    public static class WindowUtility
    {
        public static Point ClientToScreen(IWin32Window window, Point point)
        {
            SafeNativeMethods.ClientToScreen(new HandleRef(window, window.Handle), ref point);
            return point;
        }

        /// <summary>
        /// Example: a window at screen (100, 100) with its client origin at screen (108, 131) maps
        /// client (0, 0) to window (8, 31).
        /// </summary>
        public static Point ClientToWindow(IWin32Window window, Point point)
        {
            return ScreenToWindow(window, ClientToScreen(window, point));
        }

        public static Rectangle GetClientRectangle(IWin32Window window)
        {
            return GetClientRectangle(window, RectangleOrigin.Client);
        }

        /// <summary>
        /// GetClientRect always starts at (0, 0); the offsets move it to window or screen space.
        /// </summary>
        public static Rectangle GetClientRectangle(IWin32Window window, RectangleOrigin origin)
        {
            RECT rect;
            SafeNativeMethods.GetClientRect(new HandleRef(window, window.Handle), out rect);

            if (origin == RectangleOrigin.Window)
            {
                Point pointWindow = ClientToWindow(window, new Point(0, 0));
                rect.Offset(pointWindow.X, pointWindow.Y);
            }
            else if (origin == RectangleOrigin.Screen)
            {
                Point pointScreen = ClientToScreen(window, new Point(0, 0));
                rect.Offset(pointScreen.X, pointScreen.Y);
            }

            return (Rectangle)rect;
        }

        public static Rectangle GetWindowRectangle(IWin32Window window)
        {
            return GetWindowRectangle(window, RectangleOrigin.Screen);
        }

        /// <summary>
        /// GetWindowRect gives screen coordinates. Window origin reduces this to (0, 0, width,
        /// height). Client origin subtracts the client origin's screen position, so Left and Top
        /// become negative by the frame size, for example (-8, -31).
        /// </summary>
        public static Rectangle GetWindowRectangle(IWin32Window window, RectangleOrigin origin)
        {
            RECT rect;
            SafeNativeMethods.GetWindowRect(new HandleRef(window, window.Handle), out rect);

            if (origin == RectangleOrigin.Window)
            {
                rect.Offset(-rect.left, -rect.top);
            }
            else if (origin == RectangleOrigin.Client)
            {
                Point point = ClientToScreen(window, new Point(0, 0));
                rect.Offset(-point.X, -point.Y);
            }

            return (Rectangle)rect;
        }

        public static FormWindowState GetWindowState(IWin32Window window)
        {
            // Maximized is checked first, so it wins if both tests were true.
            if (SafeNativeMethods.IsZoomed(new HandleRef(window, window.Handle)))
            {
                return FormWindowState.Maximized;
            }
            if (SafeNativeMethods.IsIconic(new HandleRef(window, window.Handle)))
            {
                return FormWindowState.Minimized;
            }
            return FormWindowState.Normal;
        }

        public static bool IsForegroundWindow(IWin32Window window)
        {
            IntPtr hWnd = UnsafeNativeMethods.GetForegroundWindow();
            // Only an exact handle match counts, so a child control's handle never equals the
            // foreground top-level window.
            return (window.Handle == hWnd);
        }

        public static Point ScreenToClient(IWin32Window window, Point point)
        {
            SafeNativeMethods.ScreenToClient(new HandleRef(window, window.Handle), ref point);
            return point;
        }

        public static Point ScreenToWindow(IWin32Window window, Point point)
        {
            Rectangle rect = GetWindowRectangle(window);
            point.Offset(-rect.Left, -rect.Top);
            return point;
        }

        public static Point WindowToClient(IWin32Window window, Point point)
        {
            return ScreenToClient(window, WindowToScreen(window, point));
        }

        public static Point WindowToScreen(IWin32Window window, Point point)
        {
            Rectangle rect = GetWindowRectangle(window);
            point.Offset(rect.Left, rect.Top);
            return point;
        }
    }
}
