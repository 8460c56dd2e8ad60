/*
 * Event data holding two integer counters and a ready flag, all settable after construction.
 */
using System;

namespace Nokia.CareSuite.PlugIns.PapiSelftest
{
    public class PapiSelftestTestStatus : EventArgs
    {
        public int Current { get; set; }
        public int Max { get; set; }
        public bool IsReady { get; set; }

        public PapiSelftestTestStatus()
        {

        }
    }
}
