/*
 * Progress data for a test run: tests finished so far, tests to run in total, and whether the run
 * is complete.
 */
using System;

namespace Nokia.CareSuite.PlugIns.PapiSelftest
{
    public class PapiSelftestTestStatusEventArgs : EventArgs
    {
        public int Current { get; set; }
        public int Max { get; set; }
        public bool IsReady { get; set; }
    }
}
