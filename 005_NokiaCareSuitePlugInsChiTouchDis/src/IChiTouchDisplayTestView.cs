/*
 * Declares the setters that drive the touch display test view: warning text and visibility, panel
 * visibility, touchscreen size, cursor point, control mode, and X and Y coordinate text.
 */
using System.Drawing;
using Nokia.CareSuite.PlugIns.ChiTouchDisplayTest.TouchScreen;

namespace Nokia.CareSuite.PlugIns.ChiTouchDisplayTest
{
    /// <summary>
    /// Defines the interface for ChiTouchDisplayTest View
    /// </summary>
    public interface IChiTouchDisplayTestView
    {
        void SetWarningText(string value);

        void SetTouchDisplayVisible(bool value);

        void SetTableLayoutPanelVisible(bool value);

        void SetWarningVisible(bool value);

		void SetTouchScreenSize(Size value);

        void SetCursorPoint(Point value);

        /// <summary>
        /// Takes None, Calibration or PointerPosition.
        /// </summary>
        void SetMode(TouchScreenControlMode value);

        void SetCoordinateX(string value);

        void SetCoordinateY(string value);
    }
}
