namespace Nokia.CareSuite.PlugIns.DracoTouchDisplayTest
{
    /// <summary>
    /// Enumeration of the touchpad actions.
    /// </summary>
    internal enum TouchpadAction
    {
        /// <summary>
        /// Touchpad actions are start, fetch result, stop.
        /// </summary>
        Start,
        GetResult,
        Stop,
    }
}
