namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// End of a product code change: its error (null on success), whether it was cancelled, and the
    /// product code that the phone had before.
    /// </summary>
    public class ProductCodeChangeCompletedEventArgs : AsyncCompletedEventArgs
    {
        public ProductCodeChangeCompletedEventArgs(Exception error, bool cancelled)
            : base(error, cancelled, null)
        {
        }

        public string PreviousProductCode { get; internal set; }
    }
}
