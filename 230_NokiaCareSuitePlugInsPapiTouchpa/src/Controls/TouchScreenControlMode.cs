namespace Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.Controls
{
    /// <summary>
    /// Touch screen control modes.
    /// </summary>
    public enum TouchScreenControlMode
    {
        /// <summary>
        /// None state.
        /// </summary>
        None,

        /// <summary>
        /// Calibration state.
        /// </summary>
        Calibration,

        /// <summary>
        /// Pointer position state.
        /// </summary>
        PointerPosition
    }
}
