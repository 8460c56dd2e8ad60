namespace Nokia.CareSuite.PlugIns.PapiRefurbish.EventArgs
{
    using System;
    using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;

    /// <summary>
    /// Provides data for the refurbish log warning event: the error of the log writer.
    /// </summary>
    internal sealed class RefurbishWarningEventArgs : EventArgs
    {
        public RefurbishWarningEventArgs(RefurbishLoggerException loggerError)
        {
            LoggerError = loggerError;
        }

        public RefurbishLoggerException LoggerError { get; private set; }
    }
}
