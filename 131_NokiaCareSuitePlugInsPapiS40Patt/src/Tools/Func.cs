namespace Nokia.CareSuite.PlugIns.PapiS40PatternTest.Tools
{
    /// <summary>
    /// Represents a delegate object representing some sort of function that takes zero (0) parameters and returns single value.
    /// </summary>
    /// <typeparam name="TResult">Function return type.</typeparam>
    /// <returns>Object of generic type.</returns>
    internal delegate TResult Func<TResult>();
}
