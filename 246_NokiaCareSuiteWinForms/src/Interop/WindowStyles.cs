/*
 * Window style bits and the HRESULT values that the skinned form uses when it takes the caption
 * over from the system.
 */
using System;

namespace Nokia.CareSuite.WinForms.Interop
{
    [Flags]
    internal enum WindowStyles : uint
    {
        WS_BORDER = 0x00800000,
        WS_DLGFRAME = 0x00400000,
        WS_CAPTION = WS_BORDER | WS_DLGFRAME
    }

    internal enum HResult
    {
        S_OK = 0,
        S_FALSE = 1
    }
}
