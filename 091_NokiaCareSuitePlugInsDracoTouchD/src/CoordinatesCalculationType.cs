namespace Nokia.CareSuite.PlugIns.DracoTouchDisplayTest
{
    /// <summary>
    /// Enumeration of the coordinates calculation types.
    /// </summary>
    internal enum CoordinatesCalculationType
    {
        /// <summary>
        /// Selects how raw touch coordinates are converted.
        /// </summary>
        UseShift,
        UseTouchPerPixel,
    }
}
