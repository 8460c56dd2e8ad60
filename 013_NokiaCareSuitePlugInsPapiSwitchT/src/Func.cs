namespace Nokia.CareSuite.PlugIns.PapiSwitchTest
{
    /// <summary>
    /// Encapsulates a method that has no parameters and returns a value.
    /// </summary>
    /// <typeparam name="TResult">Return value.</typeparam>
    /// <returns>Return value.</returns>
    internal delegate TResult Func<out TResult>();
}
