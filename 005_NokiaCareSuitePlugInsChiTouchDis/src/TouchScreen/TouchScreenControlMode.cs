using System.Diagnostics.CodeAnalysis;

namespace Nokia.CareSuite.PlugIns.ChiTouchDisplayTest.TouchScreen
{
    /// <summary>
    /// Mode of touch screen control
    /// </summary>
    public enum TouchScreenControlMode
    {
        /// <summary>
        /// No mode
        /// </summary>
        None = 0,

        /// <summary>
        /// Calibration
        /// </summary>
        Calibration = 1,

        /// <summary>
        /// PointerPosition
        /// </summary>
        PointerPosition = 2
    }
}
