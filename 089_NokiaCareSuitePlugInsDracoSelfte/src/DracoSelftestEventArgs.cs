/*
 * Event payloads for the selftest: product connection and running state, and test progress as a
 * current value out of a maximum with a ready flag.
 */
using System;

namespace Nokia.CareSuite.PlugIns.DracoSelftest
{
    public class DracoSelftestStateEventArgs : EventArgs
    {
        public bool ProductConnected { get; set; }
        public bool TestRunning { get; set; }
    }

    public class DracoSelftestTestStatusEventArgs : EventArgs
    {
        public int Current { get; set; }
        public int Max { get; set; }
        public bool IsReady { get; set; }
    }
}
