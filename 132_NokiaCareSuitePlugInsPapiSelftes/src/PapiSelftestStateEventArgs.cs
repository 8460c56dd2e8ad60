/*
 * Tells PapiStateChanged subscribers whether the product is connected.
 */
using System;

namespace Nokia.CareSuite.PlugIns.PapiSelftest
{
    public class PapiSelftestStateEventArgs : EventArgs
    {
        public bool ProductConnected { get; set; }
    }
}
