/*
 * Contract a view layer uses to list self-tests, run all or selected ones, stop and clear results.
 * It also receives connection state, per-test progress, errors and end-of-run events.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.ChiSelftest
{
    public interface IChiSelftestModel : IActivatable
    {
        event EventHandler<ChiTestStateChangedEventArgs> SelfTestsStateChanged;
        event EventHandler<EventArgs> ResultsChanged;
        event EventHandler<TestFinishedEventArgs> TestFinished;
        event EventHandler<ErrorEventArgs> ErrorOccured;
        event EventHandler<EventArgs> ExecutionFinished;

        ReadOnlyCollection<SelftestItem> SelftestItems { get; }

        void RunSelectedTests(IEnumerable<SelftestItem> selftestItems);
        void RunAllTests();
        void StopExecution();
        void ClearResults();
    }
}
