namespace Nokia.Wezen.Programming
{
    /// <summary>
    /// Level of trace output.
    /// </summary>
    public enum TraceLevel
    {
        /// <summary>
        /// No trace output at all
        /// </summary>
        None = 0,
        /// <summary>
        /// Trace errors only
        /// </summary>
        ErrorsOnly = 1,
        /// <summary>
        /// Trace the programming flow
        /// and basic information about the process
        /// without post-startup communication tracing.
        /// Less verbose than detailed trace level.
        /// </summary>
        Basic = 2,
        /// <summary>
        /// Most verbose trace level. Traces full
        /// programming flow with all post-startup
        /// communication.
        /// </summary>
        Detailed = 3
    }
}
