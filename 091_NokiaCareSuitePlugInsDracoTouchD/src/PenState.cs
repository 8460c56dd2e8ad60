namespace Nokia.CareSuite.PlugIns.DracoTouchDisplayTest
{
    /// <summary>
    /// Enumeration of possible touchpad pen states.
    /// </summary>
    public enum PenState
    {
        /// <summary>
        /// Pen contact phases, from press through move to release.
        /// </summary>
        Pressed,
        Moved,
        Released,
    }
}
