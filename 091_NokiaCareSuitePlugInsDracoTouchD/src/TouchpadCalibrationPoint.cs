using System.Diagnostics.CodeAnalysis;

namespace Nokia.CareSuite.PlugIns.DracoTouchDisplayTest
{
    /// <summary>
    /// Enumeration of all touchpad calibration points
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "Not a flag enum.")]
    public enum TouchpadCalibrationPoint
    {
        /// <summary>
        /// None leaves all crosses in the inactive color.
        /// </summary>
        None,
        FirstPoint,
        SecondPoint,
        ThirdPoint
    }
}
