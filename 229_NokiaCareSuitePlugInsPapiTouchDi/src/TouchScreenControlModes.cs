namespace Nokia.CareSuite.PlugIns.PapiTouchDisplayTest
{
    /// <summary>
    /// Defines control modes for TouchScreenControl.
    /// </summary>
    public enum TouchScreenControlModes
    {
        /// <summary>
        /// No calibration or pointing mode is choosen.
        /// </summary>
        None,

        /// <summary>
        /// Touch screen calibration mode.
        /// </summary>
        Calibration,

        /// <summary>
        /// Touch screen pointer position mode.
        /// </summary>
        PointerPosition
    }
}
