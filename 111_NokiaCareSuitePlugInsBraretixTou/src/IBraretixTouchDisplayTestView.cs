using System.Drawing;
using Nokia.CareSuite.PlugIns.BraretixTouchDisplayTest.TouchScreen;

namespace Nokia.CareSuite.PlugIns.BraretixTouchDisplayTest
{
  /// <summary>
  /// Interface for touch display panel view.
  /// </summary>
  public interface IBraretixTouchDisplayTestView
  {
    /// <summary>
    /// Sets warning text.
    /// </summary>
    /// <param name="value">Warning text.</param>
    void SetWarningText(string value);
    /// <summary>
    /// Sets touch display visibility.
    /// </summary>
    /// <param name="value">True for visible, false for not.</param>
    void SetTouchDisplayVisible(bool value);
    /// <summary>
    /// Sets table layout panel visibility.
    /// </summary>
    /// <param name="value">True for visible, false for not.</param>
    void SetTableLayoutPanelVisible(bool value);
    /// <summary>
    /// Sets warning visibility.
    /// </summary>
    /// <param name="value">True for visible, false for not.</param>
    void SetWarningVisible(bool value);
    /// <summary>
    /// Sets touch screen size.
    /// </summary>
    /// <param name="value">Touch screen size.</param>
    void SetTouchScreenSize(Size value);
    /// <summary>
    /// Sets cursor point.
    /// </summary>
    /// <param name="value">Cursor point.</param>
    void SetCursorPoint(Point value);
    /// <summary>
    /// Sets mode.
    /// </summary>
    /// <param name="value">Calibration or pointer position based control mode.</param>
    void SetMode(TouchScreenControlMode value);
    /// <summary>
    /// Sets touch pad X coordinate.
    /// </summary>
    /// <param name="value">X coordinate value.</param>
    void SetCoordinateX(string value);
    /// <summary>
    /// Sets touch pad Y coordinate.
    /// </summary>
    /// <param name="value">Y coordinate value.</param>
    void SetCoordinateY(string value);
  }
}
