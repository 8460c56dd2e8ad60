/*
 * Declares the user32 call that returns the handle of the window at a screen position, with a
 * two-int point struct in the shape of the native POINT.
 */
using System.Runtime.InteropServices;

namespace Nokia.CareSuite.WinForms.Controls
{
    internal static class NativeMethods
    {
        public struct Point
        {
            public int x;
            public int y;

            public Point(int x, int y)
            {
                this.x = x;
                this.y = y;
            }

            public static implicit operator Point(System.Drawing.Point p)
            {
                return new Point(p.X, p.Y);
            }

            public static implicit operator System.Drawing.Point(Point p)
            {
                return new System.Drawing.Point(p.x, p.y);
            }
        }

        [DllImport("user32.dll", EntryPoint = "WindowFromPoint")]
        public static extern System.IntPtr WindowFromPoint(Point point);
    }
}
