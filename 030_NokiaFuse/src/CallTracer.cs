#pragma warning disable 1591

using System.Diagnostics;

namespace Nokia.Fuse
{
    /// <summary>
    /// Class to add call tracing capability to the Fuse context.
    /// </summary>
    internal static class CallTracer
    {
        #region fields

        private static ThreadSafeTracer tracer = new ThreadSafeTracer("Nokia.Connectivity.Messaging.CallTracer");
        private static int TracerId = 0;
        #endregion fields

        #region methods

        /// <summary>
        /// Method for call tracing.
        /// </summary>
        internal static void Trace()
        {
            if (tracer.ShouldTrace(TraceEventType.Information))
            {
                tracer.TraceEvent(TraceEventType.Information, TracerId, new StackFrame(1, true).ToString());
            }
        }
        #endregion methods
    }
}
