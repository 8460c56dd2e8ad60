/*
 * Mirrors the Win32 MINMAXINFO sent with WM_GETMINMAXINFO; Size has the same two-int layout as a
 * point.
 */
using System;
using System.Drawing;

namespace Nokia.CareSuite.UI.Controls
{
    [Serializable]
    public struct MINMAXINFO
    {
        public Point ptReserved;
        public Size ptMaxSize;
        public Point ptMaxPosition;
        public Size ptMinTrackSize;
        public Size ptMaxTrackSize;
    }
}
