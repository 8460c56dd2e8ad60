namespace Nokia.CareSuite.PlugIns.BraretixTouchDisplayTest.TouchScreen
{
  /// <summary>
  /// Defines possible actions for touchpad calibration.
  /// </summary>
  public enum TouchpadCalibrationPoint
  {
    /// <summary>
    /// No operation.
    /// </summary>
    None,
    /// <summary>
    /// Starts calibration with first point definition (bottom-left corner).
    /// </summary>
    FirstPoint,
    /// <summary>
    /// Second point definition (top-right corner) of calibration.
    /// </summary>
    SecondPoint,
    /// <summary>
    /// Ends calibration with third point definition (bottom-right corner).
    /// </summary>
    ThirdPoint
  }
}
