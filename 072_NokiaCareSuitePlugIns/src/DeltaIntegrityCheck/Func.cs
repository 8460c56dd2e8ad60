namespace Nokia.CareSuite.PlugIns.DeltaIntegrityCheck
{
    /// <summary>
    /// Method without parameters returning a value of type <typeparamref name="TResult"/>.
    /// </summary>
    public delegate TResult Func<out TResult>();
}
