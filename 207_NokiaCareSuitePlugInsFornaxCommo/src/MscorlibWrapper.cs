using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.FornaxCommons
{
    /// <summary>
    /// Static mscorlib function wrapper class for the watchers' polling loops.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class MscorlibWrapper
    {
        /// <summary>
        /// Sleeps the current thread.
        /// </summary>
        /// <param name="millisecondsTimeout">Sleep time in milliseconds.</param>
        public static void SleepCurrentThread(int millisecondsTimeout)
        {
            Thread.Sleep(millisecondsTimeout);
        }

        /// <summary>
        /// Returns a 64-bit value, loaded as an atomic operation.
        /// </summary>
        /// <param name="location">The variable to be loaded.</param>
        /// <returns>The loaded value.</returns>
        public static long ReadInterlocked(ref long location)
        {
            return Interlocked.Read(ref location);
        }

        /// <summary>
        /// Writes a value to the given location as an atomic operation.
        /// </summary>
        /// <param name="location">The variable to be set.</param>
        /// <param name="value">The value to be set.</param>
        public static void ExchangeInterlocked(ref long location, long value)
        {
            Interlocked.Exchange(ref location, value);
        }

        /// <summary>
        /// Gets a value indicating whether this computer stores numbers little endian.
        /// </summary>
        /// <returns>True when little endian.</returns>
        public static bool BitConverterIsLittleEndian()
        {
            return System.BitConverter.IsLittleEndian;
        }
    }
}
