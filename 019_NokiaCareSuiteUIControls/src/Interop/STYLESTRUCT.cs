/*
 * Mirrors the Win32 STYLESTRUCT passed with WM_STYLECHANGING; field order matters.
 */
using System;

namespace Nokia.CareSuite.UI.Controls
{
    [Serializable]
    internal struct STYLESTRUCT
    {
        public int styleOld;
        public int styleNew;
    }
}
