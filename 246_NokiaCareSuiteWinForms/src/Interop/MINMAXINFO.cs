/*
 * Managed layout of Win32 MINMAXINFO. Point and Size each hold two ints, matching the native POINT
 * layout.
 */
using System;
using System.Drawing;

namespace Nokia.CareSuite.WinForms.Interop
{
    [Serializable]
    internal struct MINMAXINFO
    {
        public Point ptReserved;
        public Size ptMaxSize;
        public Point ptMaxPosition;
        public Size ptMinTrackSize;
        public Size ptMaxTrackSize;
    }
}
