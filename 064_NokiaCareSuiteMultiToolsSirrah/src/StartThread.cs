namespace Nokia.CareSuite.MultiTools.Sirrah
{
    using System.Threading;

    /// <summary>
    /// A provider for threading related operations. 
    /// </summary>
    /// <param name="callback">Thread callback.</param>
    /// <param name="state">Thread state object.</param>
    /// <returns>True if a thread was started; false otherwise.</returns>
    internal delegate bool StartThread(WaitCallback callback, object state);
}
