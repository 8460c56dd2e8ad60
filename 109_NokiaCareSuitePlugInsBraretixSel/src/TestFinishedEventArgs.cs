/*
 * Event data that names the finished test by an integer id, which only the constructor sets.
 */
using System;

namespace Nokia.CareSuite.PlugIns.BraretixSelftest
{
    public class TestFinishedEventArgs : EventArgs
    {
        public TestFinishedEventArgs(int testId)
        {
            TestId = testId;
        }

        public int TestId
        {
            get;
            private set;
        }
    }
}
