/*
 * Which corners of a FeatureItemButton are drawn rounded; the values combine as flags.
 */
using System;

namespace Nokia.CareSuite.UI.Controls
{
    [Flags]
    public enum RoundedCornerState
    {
        None = 0,
        TopLeft = 1,
        TopRight = 2,
        BottomLeft = 4,
        BottomRight = 8,
        All = TopLeft | TopRight | BottomLeft | BottomRight
    }
}
