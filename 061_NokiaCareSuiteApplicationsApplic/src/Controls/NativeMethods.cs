/*
 * Declares the user32 call that returns the handle of the window at a screen position. It also
 * defines a two-int point struct in the shape of the native POINT, which converts both ways to
 * System.Drawing.Point.
 */
using System.Drawing;
using System.Runtime.InteropServices;

namespace Nokia.CareSuite.Applications.ApplicationLauncher.Controls
{
    /// <summary>
    /// Core native code.
    /// </summary>
    class NativeMethods
    {
        /// <summary>
        /// Point structure.
        /// </summary>
        public struct Point
        {
            /// <summary>
            /// Two 32-bit fields in x-then-y order, matching the POINT layout that WindowFromPoint
            /// takes by value.
            /// </summary>
            public int x;
            public int y;
            public Point(int x, int y)
            {
                this.x = x;
                this.y = y;
            }
            /// <summary>
            /// Lets callers pass a System.Drawing.Point, such as Cursor.Position, straight to
            /// WindowFromPoint.
            /// </summary>
            public static implicit operator Point(System.Drawing.Point p)
            {
                return new Point(p.X, p.Y);
            }
            public static implicit operator System.Drawing.Point(Point p)
            {
                return new System.Drawing.Point(p.x, p.y);
            }
        }

        /// <summary>
        /// Gets the window control by a specified point. This is the user32 default handle reader.
        /// </summary>
        /// <param name="point">X and Y coordinates of the given point.</param>
        /// <returns>Window handle</returns>
        [DllImport("user32.dll", EntryPoint = "WindowFromPoint")]
        public static extern System.IntPtr WindowFromPoint(Point point);
    }
}
