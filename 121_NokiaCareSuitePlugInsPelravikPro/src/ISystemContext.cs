namespace Nokia.CareSuite.PlugIns.PelravikProductMode
{
    /// <summary>
    /// Internal interface for delegating calls to an API in a test friendly way.
    /// </summary>
    public interface ISystemContext
    {
        /// <summary>
        /// Suspends the current thread for a specified time.
        /// </summary>
        /// <param name="millisecondsTimeout">The number of milliseconds for which the thread is blocked.</param>
        void Sleep(int millisecondsTimeout);
    }
}
