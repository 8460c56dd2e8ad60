namespace Nokia.CareSuite.PlugIns.GammaIntegrityCheck
{
    /// <summary>
    ///  Encapsulates a method that has no parameters and returns a value.
    /// </summary>
    /// <typeparam name="TResult"> The type of the return value of the method that this delegate encapsulates.</typeparam>
    /// <returns>The return value of the method that this delegate encapsulates.</returns>
    public delegate TResult Func<out TResult>();
}
