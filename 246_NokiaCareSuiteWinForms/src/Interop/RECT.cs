/*
 * The native RECT (left, top, right, bottom), convertible to and from System.Drawing.Rectangle.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Nokia.CareSuite.WinForms.Interop
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    internal struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;

        public void Offset(int x, int y)
        {
            left += x;
            right += x;
            top += y;
            bottom += y;
        }

        public Rectangle ToRectangle()
        {
            return Rectangle.FromLTRB(left, top, right, bottom);
        }

        public static explicit operator Rectangle(RECT rect)
        {
            return rect.ToRectangle();
        }

        public static explicit operator RECT(Rectangle rectangle)
        {
            return new RECT { left = rectangle.Left, top = rectangle.Top, right = rectangle.Right, bottom = rectangle.Bottom };
        }
    }
}
