/*
 * Keeps the self-test list and its runs in step with the connection state reported by chiTest.
 * Each state change stops any run and clears the list. When the product is connected and ready,
 * the model rebuilds the self-test instance and execution and rereads the tests, with one retry.
 * Runs are handed to a single reused worker, whose events are attached per run and passed on under
 * this model's own events. Activate must come before RunAllTests or RunSelectedTests, which throw
 * while no execution exists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Chi;
using Nokia.Chi.Connectivity;
using Nokia.Chi.Product.Selftest;

namespace Nokia.CareSuite.PlugIns.ChiSelftest
{
    public class ChiSelftestModel : IChiSelftestModel, IDisposable
    {
        private readonly IChiTest chiTest;
        private ChiSelftestExecution execution;
        /// <summary>
        /// Owned here; Release frees it and sets it to null, and CreateExecution replaces it on
        /// every successful reconnection.
        /// </summary>
        private IChiSelftest selftest;
        private readonly ChiSelftestWorker worker;

        [CLSCompliant(false)]
        public ChiSelftestModel(IChiTest chiTest, ThreadWrapperBase threadWrapper)
        {
            this.chiTest = chiTest;
            worker = new ChiSelftestWorker(threadWrapper);
        }

        public event EventHandler<ChiTestStateChangedEventArgs> SelfTestsStateChanged;
        public event EventHandler<EventArgs> ResultsChanged;
        public event EventHandler<TestFinishedEventArgs> TestFinished;
        public event EventHandler<ErrorEventArgs> ErrorOccured;
        public event EventHandler<EventArgs> ExecutionFinished;

        /// <summary>
        /// After subscribing, the current state is fed in at once, so the list is built without
        /// waiting for the next state event.
        /// </summary>
        public void Activate()
        {
            chiTest.StateChanged += ChiTestStateChanged;
            ChiTestStateChanged(this, new ChiTestStateChangedEventArgs(null,
                                                                       new ChiTestState(chiTest.ConnectionId,
                                                                                        chiTest.IsProductConnected,
                                                                                        chiTest.IsReady)));
        }

        /// <summary>
        /// Handlers are detached and the worker stopped before the self-test instance is released,
        /// so no run keeps using a released instance.
        /// </summary>
        public void Deactivate()
        {
            chiTest.StateChanged -= ChiTestStateChanged;
            StopExecution();
            Release();
        }

        /// <summary>
        /// Becomes a fresh empty list on every state change and stays empty unless a read succeeds.
        /// </summary>
        public ReadOnlyCollection<SelftestItem> SelftestItems { get; private set; }

        public void RunAllTests()
        {
            if (execution == null)
            {
                throw new InvalidOperationException("Cannot run current test since execution is not activated.");
            }

            StartTests(SelftestItems);
        }

        /// <summary>
        /// Handlers are removed first so that anything the stopping run still raises does not reach
        /// this model's listeners.
        /// </summary>
        public void StopExecution()
        {
            DetachWorkerHandlers();
            worker.Stop();
        }

        public void RunSelectedTests(IEnumerable<SelftestItem> selftestItems)
        {
            if (execution == null)
            {
                throw new InvalidOperationException("Cannot run current test since execution is not activated.");
            }

            StartTests(selftestItems);
        }

        /// <summary>
        /// Only the result and icon are reset; Description keeps the value from the last run.
        /// </summary>
        public void ClearResults()
        {
            foreach (SelftestItem selftestitem in SelftestItems)
            {
                selftestitem.ExtendedResult = null;
                selftestitem.ResultIcon = Properties.Resources.step_default;
            }
            SendResultsChanged();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                worker.Dispose();
                Release();
            }
        }

        private void DetachWorkerHandlers()
        {
            worker.ResultsChanged -= OnResultsChanged;
            worker.ErrorOccured -= OnErrorOccured;
            worker.TestFinished -= OnTestFinished;
            worker.ExecutionFinished -= OnExecutionFinished;
        }

        /// <summary>
        /// Detaching before attaching keeps each handler subscribed once across repeated runs.
        /// Execution and items must be set before Start, because the worker reads them on its own
        /// thread.
        /// </summary>
        private void StartTests(IEnumerable<SelftestItem> selftestItems)
        {
            DetachWorkerHandlers();
            worker.ResultsChanged += OnResultsChanged;
            worker.ErrorOccured += OnErrorOccured;
            worker.TestFinished += OnTestFinished;
            worker.ExecutionFinished += OnExecutionFinished;

            worker.Execution = execution;
            worker.SelftestItems = selftestItems;
            worker.Start();
        }

        private void OnTestFinished(object sender, TestFinishedEventArgs e)
        {
            if (TestFinished != null)
            {
                TestFinished(this, e);
            }
        }

        /// <summary>
        /// Detaching TestFinished means a failed run sends no further per-test notices; the next
        /// StartTests attaches it again.
        /// </summary>
        private void OnErrorOccured(object sender, ErrorEventArgs e)
        {
            var worker = sender as ChiSelftestWorker;
            if (worker != null)
            {
                worker.TestFinished -= OnTestFinished;
            }
            if (ErrorOccured != null)
            {
                ErrorOccured(this, e);
            }
        }

        private void OnResultsChanged(object sender, EventArgs e)
        {
            SendResultsChanged();
        }

        private void SendResultsChanged()
        {
            if (ResultsChanged != null)
            {
                ResultsChanged(this, new EventArgs());
            }
        }

        private void OnExecutionFinished(object sender, EventArgs e)
        {
            var worker = sender as ChiSelftestWorker;
            if (worker != null)
            {
                worker.TestFinished -= OnTestFinished;
            }
            if (ExecutionFinished != null)
            {
                ExecutionFinished(this, new EventArgs());
            }
        }


        /// <summary>
        /// The connection is fetched before Release, so a failing GetConnection leaves the previous
        /// instance untouched. The new instance is initialized before the execution gets it.
        /// </summary>
        private void CreateExecution()
        {
            IChiConnection connection = chiTest.GetConnection();

            Release();

            selftest = Nokia.Chi.Product.Selftest.ChiSelftest.CreateInstance(connection);
            selftest.Initialize();
            execution = new ChiSelftestExecution();
            execution.Selftest = selftest;
        }

        /// <summary>
        /// Safe to call repeatedly; it also clears execution, which makes the Run methods throw
        /// until the next CreateExecution.
        /// </summary>
        private void Release()
        {
            if (selftest != null)
            {
                selftest.Release();
                selftest = null;
            }
            execution = null;
        }

        private void ChiTestStateChanged(object sender, ChiTestStateChangedEventArgs arguments)
        {
            // The list is emptied before the state check, so a disconnect or a failed read leaves
            // SelftestItems empty rather than stale.
            worker.Stop();
            object capturedException = new object();
            bool needToRaiseErrorCaptured = false;
            SelftestItems = new List<SelftestItem>().AsReadOnly();
            if (arguments.NewState.IsProductConnected && arguments.NewState.IsReady)
            {
                // Runs at most twice. For example, if the first try throws TimeoutException, the
                // flag is set and i drops to 1. A successful second try clears the flag again,
                // while a second failure keeps the latest exception. Exception types other than
                // the four caught here leave the method.
                for (int i = 2; i > 0; --i)
                {
                    try
                    {
                        CreateExecution();
                        SelftestItems = execution.ReadTests();
                        // Forcing i to 1 makes the loop's --i end it after a success.
                        i = 1;
                        needToRaiseErrorCaptured = false;
                    }
                    catch (TimeoutException timeoutException)
                    {
                        capturedException = timeoutException;
                        needToRaiseErrorCaptured = true;
                    }
                    catch (SimultaneousResourceHandlingException simultaneousResourceHandlingException)
                    {
                        capturedException = simultaneousResourceHandlingException;
                        needToRaiseErrorCaptured = true;
                    }
                    catch (InvalidDataException invalidDataException)
                    {
                        capturedException = invalidDataException;
                        needToRaiseErrorCaptured = true;
                    }
                    catch (ArgumentOutOfRangeException argumentOutOfRangeException)
                    {
                        capturedException = argumentOutOfRangeException;
                        needToRaiseErrorCaptured = true;
                    }
                }
                
            }
            // Listeners get the state change first and only then the error from the failed read.
            if (SelfTestsStateChanged != null)
            {
                SelfTestsStateChanged(this, arguments);
            }
            if (needToRaiseErrorCaptured && ErrorOccured != null)
            {
                ErrorOccured(this, new ErrorEventArgs(capturedException as Exception));
            }
        }
    }
}
