namespace Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.Controls
{
    /// <summary>
    /// Defines the control modes supported by TouchPadControl
    /// </summary>
    public enum TouchScreenControlModes
    {
        /// <summary>
        /// No pointers, default state.
        /// </summary>
        None,

        /// <summary>
        /// 3 calibration pointers.
        /// </summary>
        Calibration,

        /// <summary>
        /// Completely touchable
        /// </summary>
        PointerPosition
    }
}
