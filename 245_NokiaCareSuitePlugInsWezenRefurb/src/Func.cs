namespace Nokia.CareSuite.PlugIns.WezenRefurbish
{
#if !SILVERLIGHT4
    public delegate TResult Func<out TResult>();
#endif
}
