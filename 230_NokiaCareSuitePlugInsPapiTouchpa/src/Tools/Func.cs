namespace Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.Tools
{
    /// <summary>
    /// Encapsulates a method that has no parameters and returns a value of the type specified by the TResult parameter.
    /// </summary>
    /// <typeparam name="TResult">Return type of the funciton being encapsulated.</typeparam>
    /// <returns>Return value of the function defined by parameter of type TResult.</returns>
    internal delegate TResult Func<TResult>();
}
