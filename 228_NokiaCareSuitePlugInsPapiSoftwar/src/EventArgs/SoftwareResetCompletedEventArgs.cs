namespace Nokia.CareSuite.PlugIns.PapiSoftwareReset.EventArgs
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Provides data for the software reset completed event: its error, or whether it was canceled.
    /// </summary>
    internal sealed class SoftwareResetCompletedEventArgs : AsyncCompletedEventArgs
    {
        public SoftwareResetCompletedEventArgs(Exception error, bool canceled)
            : base(error, canceled, null)
        {
        }
    }
}
