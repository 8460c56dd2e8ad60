namespace Nokia.CareSuite.PlugIns.PapiTouchDisplayTest
{
    /// <summary>
    /// Defines state of touchpad pen.
    /// </summary>
    public enum PenStates
    {
        /// <summary>
        /// Pen is moved.
        /// </summary>
        PenMoved,

        /// <summary>
        /// Pen is released.
        /// </summary>
        PenReleased,

        /// <summary>
        /// Pen is pressed.
        /// </summary>
        PenPressed
    }
}
