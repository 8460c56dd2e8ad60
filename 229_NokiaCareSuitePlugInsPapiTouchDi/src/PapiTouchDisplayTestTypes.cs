using Nokia.Castor.Papi.Model.TouchpadControl;

namespace Nokia.CareSuite.PlugIns.PapiTouchDisplayTest
{
    /// <summary>
    /// Enumeration representing type of the touch screen control.
    /// </summary>
    public enum TouchScreenControlMode
    {
        /// <summary>
        /// No special control mode active.
        /// </summary>
        None,

        /// <summary>
        /// Calibration mode control.
        /// </summary>
        Calibration,

        /// <summary>
        /// Pointer Position control.
        /// </summary>
        PointerPosition
    }

    /// <summary>
    /// Enumeration representing the current calibration point.
    /// </summary>
    public enum TouchpadCalibrationPoint
    {
        /// <summary>
        /// No active calibration point.
        /// </summary>
        None,
        /// <summary>
        /// First calibration point is active.
        /// </summary>
        FirstPoint,
        /// <summary>
        /// Second calibration point is active.
        /// </summary>
        SecondPoint,
        /// <summary>
        /// Third calibration point is active.
        /// </summary>
        ThirdPoint
    }

    /// <summary>
    /// Defines a class containing x and y coordinates.
    /// </summary>
    public class TouchpadTouchedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Constructor for TouchpadTouchedEventArgs.
        /// </summary>
        /// <param name="x">x coordinate.</param>
        /// <param name="y">y coordinate.</param>
        public TouchpadTouchedEventArgs(int? x, int? y)
        {
            XPosition = x;
            YPosition = y;
        }

        /// <summary>
        /// x coordinate.
        /// </summary>
        public int? XPosition { get; private set; }
        /// <summary>
        /// y coordinate.
        /// </summary>
        public int? YPosition { get; private set; }
    }

    /// <summary>
    /// Enumeration defining the calculation type for a touch coordinate.
    /// </summary>
    internal enum CoordinatesCalculationType
    {
        /// <summary>
        /// Calculate coordinates by using mathematical formula.
        /// </summary>
        UseShift,
        /// <summary>
        /// Calculate coordinates by scaling one pixel.
        /// </summary>
        UseTouchPerPixel
    }

    /// <summary>
    /// Enumeration returned as an event arguments.
    /// </summary>
    public enum PenState
    {
        /// <summary>
        /// Mouse cursor is moved on the view.
        /// </summary>
        PenMoved,
        /// <summary>
        /// Mouse button is released.
        /// </summary>
        PenReleased,
        /// <summary>
        /// Mouse button is pressed.
        /// </summary>
        PenPressed
    }

    internal interface IPapiTouchDisplayTestView
    {
        /// <summary>
        /// Sets or gets whether warning message is visible. "The device has no touch display"
        /// </summary>
        bool OverviewWarningVisible { set; get; }
        /// <summary>
        /// Sets or gets warning message to be displayed. "The device has no touch display"
        /// </summary>
        string OverviewWarningText { set; get; }
        /// <summary>
        /// Sets or gets whether the touch screen panel is visible.
        /// </summary>
        bool TouchDisplayVisible { set; get; }

        /// <summary>
        /// Set touch screen width and height.
        /// </summary>
        /// <param name="width">Width of the screen.</param>
        /// <param name="height">Height of the screen.</param>
        void SetTouchScreenSizeView(int width, int height);
        /// <summary>
        /// Write x, y coordinates to the view.
        /// </summary>
        /// <param name="x">X coordinate</param>
        /// <param name="y">Y coordinate</param>
        void WriteCoordinates(int x, int y);

        /// <summary>
        /// Clears touch display.
        /// </summary>
        void ClearTouchDisplay();
    }

    internal interface IPapiTouchDisplayTestModel : IActivatable
    {
        /// <summary>
        /// Reads configuration from the device.
        /// </summary>
        TouchpadConfigurationReader ConfigurationReader { get; }

        /// <summary>
        /// Gets the TouchpadWatcher reference.
        /// </summary>
        TouchpadWatcher TouchpadWatcher { get; }

        ///<summary>
        /// Read touchpad settings from the device.
        /// </summary>
        TouchpadSettings ReadTouchpadSettings();

        bool IsProductConnected();
        bool IsProductInTestMode();

        event System.EventHandler<ProductStateChangedEventArgs> ProductStateChanged;
    }
}
