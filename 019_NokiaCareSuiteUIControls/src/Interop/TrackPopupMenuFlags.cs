/*
 * Flags for TrackPopupMenuEx; the values match the native TPM_ constants.
 */
using System;

namespace Nokia.CareSuite.UI.Controls
{
    [Flags]
    public enum TrackPopupMenuFlags : uint
    {
        TPM_LEFTALIGN = 0x0000,
        TPM_RETURNCMD = 0x0100
    }
}
