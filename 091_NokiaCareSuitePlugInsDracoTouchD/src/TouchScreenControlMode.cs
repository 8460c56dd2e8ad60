/*
 * Selects what TouchScreenControl.OnPaint draws over the screen and grid: nothing more,
 * calibration crosses, the current cursor ring, or every recorded point.
 */
using System.Diagnostics.CodeAnalysis;

namespace Nokia.CareSuite.PlugIns.DracoTouchDisplayTest
{
    /// <summary>
    /// Enumeration of touch screen control modes.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "Not a flag enum.")]
    public enum TouchScreenControlMode
    {
        None,
        Calibration,
        PointerPosition,
        PointerNoClearScreen
    }
}
