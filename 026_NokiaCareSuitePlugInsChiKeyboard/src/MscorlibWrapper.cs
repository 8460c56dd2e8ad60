namespace Nokia.CareSuite.PlugIns.ChiKeyboardTest
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading;

    /// <summary>
    /// Static mscorlib function wrapper class
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class MscorlibWrapper
    {
        /// <summary>
        /// Prevents a default instance of the MscorlibWrapper class from being created.
        /// </summary>
        private MscorlibWrapper()
        {
        }

        /// <summary>
        /// Starts a background thread
        /// </summary>
        /// <param name="start">thread start method</param>
        public static void StartInBackgroundThread(ThreadStart start)
        {
            var thread = new Thread(start) { IsBackground = true };
            thread.Start();
        }

        /// <summary>
        /// Sleeps the current thread
        /// </summary>
        /// <param name="millisecondsTimeout">sleep time in milliseconds</param>
        public static void SleepCurrentThread(int millisecondsTimeout)
        {
            Thread.Sleep(millisecondsTimeout);
        }

        /// <summary>
        ///  Causes the thread to wait for the number of iterations of the processor-specific halt instruction defined by the iterations parameter.
        /// </summary>
        /// <param name="iterations">number of iterations</param>
        public static void SpinWaitCurrentThread(int iterations)
        {
            Thread.SpinWait(iterations);
        }

        /// <summary>
        /// Gets the number of CPUs on the current machine
        /// </summary>
        /// <returns>the number of CPUs</returns>
        public static int EnvironmentProcessorCount()
        {
            return Environment.ProcessorCount;
        }

        /// <summary>
        /// Returns a 64-bit value, loaded as an atomic operation.
        /// </summary>
        /// <param name="location">The variable to be loaded</param>
        /// <returns>returns the loaded value</returns>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", Justification="This is a wrapper for existing mscorlib method.")]
        public static long ReadInterlocked(ref long location)
        {
            return Interlocked.Read(ref location);
        }

        /// <summary>
        /// Writes specific value to given location as atomic
        /// </summary>
        /// <param name="location">the variable to be exchanged</param>
        /// <param name="value">the value to be set</param>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", Justification="This is a wrapper for existing mscorlib method.")]
        public static void ExchangeInterlocked(ref long location, long value)
        {
            Interlocked.Exchange(ref location, value);
        }
    }
}
