/*
 * Mirrors the Win32 RECT (left, top, right, bottom); field order matters. Converts to and from
 * System.Drawing.Rectangle.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Nokia.CareSuite.UI.Controls
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;

        public int Left
        {
            get { return left; }
        }

        public int Top
        {
            get { return top; }
        }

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
            RECT rect;
            rect.left = rectangle.Left;
            rect.top = rectangle.Top;
            rect.right = rectangle.Right;
            rect.bottom = rectangle.Bottom;
            return rect;
        }
    }
}
