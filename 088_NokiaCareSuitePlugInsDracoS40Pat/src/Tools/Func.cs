namespace Nokia.CareSuite.PlugIns.DracoS40PatternTest.Tools
{
    /// <summary>
    /// Represents a function-referrer
    /// </summary>
    /// <typeparam name="TResult">Method return type</typeparam>
    /// <returns><typeparamref name="TResult"/></returns>
    internal delegate TResult Func<TResult>();
}
