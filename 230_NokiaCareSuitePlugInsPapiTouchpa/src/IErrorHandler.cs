namespace Nokia.CareSuite.PlugIns.PapiTouchpadCalibration
{
    /// <summary>
    /// Provides an interface for centrally handling errors, e.g show messages etc.
    /// </summary>
    internal interface IErrorHandler
    {
        /// <summary>
        /// Handle an error.
        /// </summary>
        /// <param name="message">A text to display, or put to the log.</param>
        void HandleError(string message);
    }
}
