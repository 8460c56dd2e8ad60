using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.ChiTouchDisplayTest
{
    /// <summary>
    /// Wraps Mscorlib methods
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class MscorlibWrapper
    {
        /// <summary>
        /// Only static members, so no instance is needed.
        /// </summary>
        private MscorlibWrapper()
        {
        }

        /// <summary>
        /// Starts a thread in background
        /// </summary>
        /// <param name="start">Delegate that specifies a context
        /// of the
        /// thread</param>
        public static void StartInBackgroundThread(ThreadStart start)
        {
            // IsBackground lets the process exit without waiting for this thread.
            Thread backgroundThread = new Thread(start)
            {
                IsBackground = true
            };
            backgroundThread.Start();
        }

        /// <summary>
        /// Sleeps current thread.
        /// </summary>
        /// <param name="millisecondsTimeout">Milliseconds timeout to sleep.</param>
        public static void SleepCurrentThread(int millisecondsTimeout)
        {
            Thread.Sleep(millisecondsTimeout);
        }

        /// <summary>
        /// Spin waits current thread
        /// </summary>
        /// <param name="iterations">Number of times to cycle before
        /// thread suspent</param>
        public static void SpinWaitCurrentThread(int iterations)
        {
            // Busy-waits on the current thread instead of giving up its time slice as Sleep does.
            Thread.SpinWait(iterations);
        }

        /// <summary>
        /// Gets the number of processors
        /// </summary>
        /// <returns>Number of logical processors</returns>
        public static int EnvironmentProcessorCount()
        {
            return System.Environment.ProcessorCount;
        }

        /// <summary>
        /// Reads the value from the specified address synchronously
        /// </summary>
        /// <param name="location">The address for value</param>
        /// <returns>Value read from the provided address</returns>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", Justification = "This is a wrapper for existing mscorlib method.")]
        public static long ReadInterlocked(ref long location)
        {
            // Interlocked.Read makes the 64-bit read atomic even on 32-bit processes, where a
            // plain long read can tear.
            return Interlocked.Read(ref location);
        }

        /// <summary>
        /// Sets a specified value to a location.
        /// </summary>
        /// <param name="location">The location of a variable to set.</param>
        /// <param name="value">The value to set</param>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", Justification = "This is a wrapper for existing mscorlib method.")]
        public static void ExchangeInterlocked(ref long location, long value)
        {
            // The previous value returned by Exchange is discarded; only the atomic write is
            // needed.
            Interlocked.Exchange(ref location, value);
        }
    }
}
