namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Utils
{
    /// <summary>
    /// Encapsulates a method that has a return value.
    /// </summary>
    /// <typeparam name="TResult"></typeparam>
    /// <returns></returns>
    public delegate TResult Func<TResult>();

    /// <summary>
    /// Encapsulates a method that takes an argument and has a return value.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <typeparam name="TResult"></typeparam>
    /// <param name="arg"></param>
    /// <returns></returns>
    public delegate TResult Func<T, TResult>(T arg);
}
