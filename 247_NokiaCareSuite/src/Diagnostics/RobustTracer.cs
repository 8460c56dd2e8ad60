/*
 * Like Tracer<T>, but a failure while tracing (a bad format string, a closed log file) is dropped,
 * so that tracing never breaks the code that traces, e.g. the download continuations.
 */
namespace Nokia.CareSuite.Diagnostics
{
    using System;

    /// <summary>
    /// Writes trace messages on behalf of the type T and never throws.
    /// </summary>
    /// <typeparam name="T">The type being traced.</typeparam>
    public static class RobustTracer<T>
    {
        public static void WriteInformation(string format, params object[] args)
        {
            try
            {
                Tracer<T>.WriteInformation(format, args);
            }
            catch (Exception)
            {
            }
        }

        public static void WriteError(Exception exception)
        {
            try
            {
                Tracer<T>.WriteError(exception);
            }
            catch (Exception)
            {
            }
        }
    }
}
