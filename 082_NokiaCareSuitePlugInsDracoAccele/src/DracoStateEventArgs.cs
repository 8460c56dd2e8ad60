/*
 * Event data carrying one flag that says whether Draco is ready.
 */
using System;

namespace Nokia.CareSuite.PlugIns.DracoAccelerometerTest
{
    public class DracoStateEventArgs : EventArgs
    {
        public DracoStateEventArgs(bool ready)
        {
            this.Ready = ready;
        }
        public bool Ready { get; set; }
    }
}
