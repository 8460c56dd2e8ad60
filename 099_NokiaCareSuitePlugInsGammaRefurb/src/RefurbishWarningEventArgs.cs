namespace Nokia.CareSuite.PlugIns.GammaRefurbish
{
    using System;

    /// <summary>
    /// Carries an exception that is shown as a warning instead of ending the refurbish.
    /// </summary>
    internal sealed class RefurbishWarningEventArgs : System.EventArgs
    {
        public RefurbishWarningEventArgs(Exception exception)
        {
            this.LoggerError = exception;
        }

        public Exception LoggerError { get; private set; }
    }
}
