/*
 * Managed layout of Win32 STYLESTRUCT, holding the old and new style bits.
 */
using System;

namespace Nokia.CareSuite.WinForms.Interop
{
    [Serializable]
    internal struct STYLESTRUCT
    {
        public int styleOld;
        public int styleNew;
    }
}
