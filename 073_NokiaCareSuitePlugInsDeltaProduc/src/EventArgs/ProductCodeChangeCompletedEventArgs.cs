/*
 * Event data of a finished product code change; Error is null on success.
 */
using System;

namespace Nokia.CareSuite.PlugIns.DeltaProductCodeChange.EventArgs
{
    public class ProductCodeChangeCompletedEventArgs : System.EventArgs
    {
        public Exception Error { get; set; }
    }
}
