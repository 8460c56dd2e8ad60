/*
 * Declares what a self-test model offers: a read-only list of test items, commands to run selected
 * or all tests, stop a run or clear results, and events that report progress.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.BraretixSelftest
{
    public interface IBraretixSelftestModel : IActivatable
    {
        ReadOnlyCollection<SelftestItem> SelftestItems { get; }

        void RunSelectedTests(IEnumerable<SelftestItem> selftestItems);
        void RunAllTests();
        void StopExecution();
        void ClearResults();

        event EventHandler<BraretixIsiStateChangedEventArgs> SelfTestsStateChanged;
        event EventHandler<EventArgs> ResultsChanged;
        /// <summary>
        /// The event arguments carry the integer id of the test that has just ended.
        /// </summary>
        event EventHandler<TestFinishedEventArgs> TestFinished;
        event EventHandler<ErrorEventArgs> ErrorOccurred;
        event EventHandler<EventArgs> ExecutionFinished;
    }
}
