/*
 * Chi copy of the Braretix selftest plug-in's TestFinishedEventArgs (109): the worker raises it
 * with the id of each finished test.
 */
using System;

namespace Nokia.CareSuite.PlugIns.ChiSelftest
{
    public class TestFinishedEventArgs : EventArgs
    {
        /// <summary>
        /// TestId is fixed at construction; handlers cannot change it.
        /// </summary>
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
