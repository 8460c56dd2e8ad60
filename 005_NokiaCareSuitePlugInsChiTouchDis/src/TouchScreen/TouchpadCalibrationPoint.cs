using System.Diagnostics.CodeAnalysis;

namespace Nokia.CareSuite.PlugIns.ChiTouchDisplayTest.TouchScreen
{
    /// <summary>
    /// Touch screen calibrations pointer id.
    /// </summary>
    public enum TouchpadCalibrationPoint
    {
        /// <summary>
        /// No point.
        /// </summary>
        None = 0,

        /// <summary>
        /// First point.
        /// </summary>
        FirstPoint = 1,

        /// <summary>
        /// Second point.
        /// </summary>
        SecondPoint = 2,

        /// <summary>
        /// Third point.
        /// </summary>
        ThirdPoint = 3
    }
}
