namespace Nokia.CareSuite.PlugIns.GammaTypeLabelPrint
{
    /// <summary>
    /// Encapsulates a method that has no parameters and returns a value.
    /// </summary>
    /// <typeparam name="TResult">Result type.</typeparam>
    /// <returns> Method result.</returns>
    public delegate TResult Func<out TResult>();
}
