/*
 * Holds the selftest list for the connected product and runs tests through a background worker,
 * passing the worker's events on to listeners such as the presenter. Activate subscribes to
 * BraretixIsi state changes and handles the current state at once. Each state change stops the
 * worker and empties the list. When the product is connected and ready, the state change then
 * creates a new BraretixSelftestExecution and reads the tests, retrying once. RunAllTests and
 * RunSelectedTests hand the execution and items to the worker, whose events are re-raised with
 * this model as sender. The execution field also marks whether a run is possible.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

using Nokia.CareSuite.PlugIns.BraretixSelftest.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Braretix;
using Nokia.Braretix.Product.Selftest;

namespace Nokia.CareSuite.PlugIns.BraretixSelftest
{
    /// <summary>
    /// BraretixSelftestModel gets updates from BraretixIsi and BraretixSelftestWorker controls
    /// the execution flow.
    /// </summary>
    public class BraretixSelftestModel : IBraretixSelftestModel, IActivatable, IDisposable
    {
        /// <summary>
        /// Supplied by the host and never disposed here; it is subscribed to only between Activate
        /// and Deactivate.
        /// </summary>
        private readonly IBraretixIsi braretixIsi;
        /// <summary>
        /// Null until a state change finds the product connected and ready and reading the tests
        /// succeeds. The run methods throw while it is null.
        /// </summary>
        private BraretixSelftestExecution execution;
        /// <summary>
        /// Created once in the constructor and reused for every run. Its handlers are detached and
        /// reattached for each run.
        /// </summary>
        private readonly BraretixSelftestWorker worker;

        /// <summary>
        /// Initializes a new instance of the <see cref="BraretixSelftestModel"/> class.
        /// </summary>
        /// <param name="braretixIsi">Braretix port.</param>
        /// <param name="threadWrapper">The thread wrapper that is passed to worker.</param>
        public BraretixSelftestModel(IBraretixIsi braretixIsi, ThreadWrapperBase threadWrapper)
        {
            this.braretixIsi = braretixIsi;
            worker = new BraretixSelftestWorker(threadWrapper);
        }

        /// <summary>
        /// Braretix selftest launch fail.
        /// </summary>
        public event EventHandler<BraretixIsiStateChangedEventArgs> SelfTestsStateChanged;

        /// <summary>
        /// Selftest result event.
        /// </summary>
        public event EventHandler<EventArgs> ResultsChanged;

        /// <summary>
        /// Test finished.
        /// </summary>
        public event EventHandler<TestFinishedEventArgs> TestFinished;

        /// <summary>
        /// Error event. Error arguments contain error message.
        /// </summary>
        public event EventHandler<ErrorEventArgs> ErrorOccurred;

        /// <summary>
        /// Execution finished.
        /// </summary>
        [SuppressMessage(
            "Stylecop.Recommendations",
            "SA1623:PropertySummaryDocumentationMustMatchAccessors",
            Justification = "CLR Events are named 'Execution' + Complete.")]
        public event EventHandler<EventArgs> ExecutionFinished;

        /// <summary>
        /// Gets the items that represent tests.
        /// </summary>
        /// <value>A collection of <see cref="SelftestItem"/> objects.</value>
        public ReadOnlyCollection<SelftestItem> SelftestItems { get; private set; }

        /// <inheritdoc />
        public void Activate()
        {
            // The handler is attached and then called directly with a state built from the current
            // BraretixIsi properties and a null previous state. This loads the list at once
            // instead of waiting for the next change.
            braretixIsi.StateChanged += BraretixIsiStateChanged;
            BraretixIsiStateChanged(this, 
                new BraretixIsiStateChangedEventArgs(null, 
                    new BraretixIsiState(braretixIsi.ConnectionId, 
                                      braretixIsi.IsProductConnected,
                                      braretixIsi.IsReady)));
        }

        /// <inheritdoc />
        public void Deactivate()
        {
            // Unsubscribing first keeps a late state change from reloading tests after
            // deactivation. StopExecution also detaches the worker handlers, so no further events
            // are passed on.
            braretixIsi.StateChanged -= BraretixIsiStateChanged;
            StopExecution();
        }

        /// <inheritdoc />
        public void RunAllTests()
        {
            if (execution == null)
            {
                throw new InvalidOperationException(
                    "Cannot run current test since execution is not activated.");
            }

            StartTests(SelftestItems);
        }

        /// <inheritdoc />
        public void StopExecution()
        {
            // Handlers are detached before the worker stops, so anything the worker raises while
            // stopping no longer reaches this model's listeners.
            DetachWorkerHandlers();

            worker.Stop();
        }

        /// <inheritdoc />
        public void RunSelectedTests(IEnumerable<SelftestItem> selftestItems)
        {
            if (execution == null)
            {
                throw new InvalidOperationException(
                    "Cannot run current test since execution is not activated.");
            }

            StartTests(selftestItems);
        }

        /// <inheritdoc />
        public void ClearResults()
        {
            // SelftestItems is first set by the state change that Activate triggers. Each item's
            // result is cleared and its icon reset, then one ResultsChanged is raised for them
            // all.
            foreach (var item in SelftestItems)
            {
                item.ExtendedResult = null;
                item.ResultIcon = Resources.step_default;
            }

            SendResultsChanged();
        }

        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose implementation.
        /// </summary>
        /// <param name="disposing">If disposing equals true, dispose all managed resources.</param>
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "braretixIsi", Justification = "DISPOSE_STRUCTURE: IBraretixIsi is provided by CARE Suite and should not be disposed by plug-ins.")]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the worker is disposed; it disposes its thread wrapper when that wrapper
                // implements IDisposable.
                worker.Dispose();
            }
        }

        /// <summary>
        /// Handlers are detached and attached again on every start, so each is subscribed once
        /// even when the previous run was not stopped.
        /// </summary>
        private void StartTests(IEnumerable<SelftestItem> selftestItems)
        {
            DetachWorkerHandlers();
            worker.ResultsChanged += OnResultsChanged;
            worker.ErrorOccured += OnErrorOccured;
            worker.TestFinished += OnTestFinished;
            worker.ExecutionFinished += OnExecutionFinished;
            // The execution and items are handed over before Start because the run reads both
            // properties.
            worker.Execution = execution;
            worker.SelftestItems = selftestItems;
            worker.Start();
        }

        private void DetachWorkerHandlers()
        {
            worker.ResultsChanged -= OnResultsChanged;
            worker.ErrorOccured -= OnErrorOccured;
            worker.TestFinished -= OnTestFinished;
            worker.ExecutionFinished -= OnExecutionFinished;
        }

        private void OnTestFinished(object sender, TestFinishedEventArgs e)
        {
            var handler = TestFinished;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnErrorOccured(object sender, ErrorEventArgs e)
        {
            // TestFinished is detached from the failing worker so no more per-test events are
            // passed on after an error. StartTests attaches it again on the next run.
            var worker = (sender as BraretixSelftestWorker);
            if (worker != null)
            {
                worker.TestFinished -= OnTestFinished;
            }

            var handler = ErrorOccurred;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnResultsChanged(object sender, EventArgs e)
        {
            SendResultsChanged();
        }

        private void SendResultsChanged()
        {
            var handler = ResultsChanged;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        private void OnExecutionFinished(object sender, EventArgs e)
        {
            var worker = (sender as BraretixSelftestWorker);
            if (worker != null)
            {
                // As after an error, per-test events stop being passed on once the run has
                // finished.
                worker.TestFinished -= OnTestFinished;
            }

            var handler = ExecutionFinished;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        private void BraretixIsiStateChanged(object sender, BraretixIsiStateChangedEventArgs eventArguments)
        {
            // Any run in progress is stopped before the list and execution are reset.
            worker.Stop();

            var usedException = new object();
            bool error = false;
            // An empty list and a null execution are what listeners see whenever the product is
            // not both connected and ready.
            SelftestItems = new List<SelftestItem>().AsReadOnly();
            execution = null;

            if (eventArguments.NewState.IsProductConnected && eventArguments.NewState.IsReady)
            {
                // At most two attempts are made. Success sets counter to 1, so the decrement ends
                // the loop; a general failure lets counter count down to one retry; access denied
                // breaks out at once. Trace: attempt one throws a timeout (counter 2→1), attempt
                // two succeeds, error resets to false and the list is kept.
                for (int counter = 2; counter > 0; counter--)
                {
                    try
                    {
                        execution = new BraretixSelftestExecution();
                        execution.BraretixIsi = braretixIsi;
                        SelftestItems = execution.ReadTests();
                        counter = 1; // execution is finished, immediately exit for loop
                        error = false;
                    }
                    catch (Exception e)
                    {
                        error = true;
                        execution = null;
                        // Access denied is matched on a Win32Exception or on one wrapped in a
                        // TargetInvocationException, by message text. In both cases the
                        // ConnectionCouldNotOpen text is reported instead.
                        if (e is System.ComponentModel.Win32Exception && e.Message.Contains("Access is denied") ||
                            (e is System.Reflection.TargetInvocationException && e.InnerException is System.ComponentModel.Win32Exception && e.InnerException.Message.Contains("Access is denied")))
                        {
                            usedException = new InvalidOperationException(Resources.ConnectionCouldNotOpen);
                            break;
                        }

                        // Otherwise the latest failure is kept, so after two failures the second
                        // attempt's exception is reported.
                        usedException = e;
                    }
                }
            }

            // The state event fires before the error event, so a listener that hides its warning
            // on the state change can then show the error warning.
            var stateHandler = SelfTestsStateChanged;
            if (stateHandler != null)
            {
                stateHandler(this, eventArguments);
            }

            var errorHandler = ErrorOccurred;
            if (error && errorHandler != null)
            {
                // usedException is always an exception whenever error is true, because both catch
                // paths assign one, so the cast gives a non-null exception here.
                errorHandler(this, new ErrorEventArgs(usedException as Exception));
            }
        }
    }
}
