namespace Nokia.CareSuite.PlugIns.DataPackageDownload
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Contains the outcome of a variant package download.
    /// </summary>
    public class DownloadVariantPackageCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DownloadVariantPackageCompletedEventArgs"/> class.
        /// </summary>
        /// <param name="error">The error that made the download fail, or null.</param>
        /// <param name="cancelled">A value indicating whether the download was canceled.</param>
        public DownloadVariantPackageCompletedEventArgs(Exception error, bool cancelled)
            : base(error, cancelled, null)
        {
        }
    }
}
