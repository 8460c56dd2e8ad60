namespace Nokia.CareSuite.PlugIns.PapiTouchDisplayTest
{
    /// <summary>
    /// Defines touchpad calibration points.
    /// </summary>
    public enum TouchpadCalibrationPoints
    {
        /// <summary>
        /// None point is selected.
        /// </summary>
        None,

        /// <summary>
        /// First point is selected.
        /// </summary>
        FirstPoint,

        /// <summary>
        /// Second point is selected.
        /// </summary>
        SecondPoint,

        /// <summary>
        /// Third point is selected.
        /// </summary>
        ThirdPoint
    }
}
