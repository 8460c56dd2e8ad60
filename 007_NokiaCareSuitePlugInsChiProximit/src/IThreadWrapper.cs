namespace Nokia.CareSuite.PlugIns.ChiProximitySensorTest
{
    /// <summary>
    /// Holds the delegate that a thread runs.
    /// </summary>
    public interface IThreadWrapper
    {
        System.Threading.ThreadStart MethodToRun { get; set; }
    }
}
