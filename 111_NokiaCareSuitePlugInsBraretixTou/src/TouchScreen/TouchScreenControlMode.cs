namespace Nokia.CareSuite.PlugIns.BraretixTouchDisplayTest.TouchScreen
{
  /// <summary>
  /// Defines mode for the touch screen control.
  /// </summary>
  public enum TouchScreenControlMode
  {
    /// <summary>
    /// No actual mode (e.g. during start-up when screen size is not yet determined).
    /// </summary>
    None,
    /// <summary>
    /// Screen is in calibration mode.
    /// </summary>
    Calibration,
    /// <summary>
    /// Screen shows pointer position.
    /// </summary>
    PointerPosition
  }
}
