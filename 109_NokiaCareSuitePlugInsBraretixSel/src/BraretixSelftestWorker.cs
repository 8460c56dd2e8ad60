using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading;

using Nokia.Braretix;

namespace Nokia.CareSuite.PlugIns.BraretixSelftest
{
    /// <summary>
    /// Executes the selftest in a separate thread.
    /// </summary>
    public class BraretixSelftestWorker : IDisposable
    {
        private bool threadShouldContinue;
        private ThreadWrapperBase threadWrapper;

        /// <summary>
        /// Initializes a new instance of the <see cref="BraretixSelftestWorker"/> class.
        /// </summary>
        /// <param name="threadWrapper">Thread wrapper for handling threading operations.</param>
        public BraretixSelftestWorker(ThreadWrapperBase threadWrapper)
        {
            this.threadWrapper = threadWrapper;
        }

        /// <summary>
        /// Result event.
        /// </summary>
        public event EventHandler<EventArgs> ResultsChanged;

        /// <summary>
        /// Execution finished.
        /// </summary>
        [SuppressMessage(
            "Stylecop.Recommendations",
            "SA1623:PropertySummaryDocumentationMustMatchAccessors",
            Justification = "CLR Events are named 'Execution' + Complete.")]
        public event EventHandler<EventArgs> ExecutionFinished;

        /// <summary>
        /// Error happened in execution. Error message is passed in arguments.
        /// </summary>        
        public event EventHandler<ErrorEventArgs> ErrorOccured;

        /// <summary>
        /// Sends event when test is complete.
        /// </summary>
        public event EventHandler<TestFinishedEventArgs> TestFinished;

        /// <summary>
        /// Gets or sets the execution object that should be used in this worker.
        /// </summary>
        public BraretixSelftestExecution Execution { get; set; }

        /// <summary>
        /// Gets or sets the self test results that should be read.
        /// </summary>
        /// <value>The selftest results.</value>
        public IEnumerable<SelftestItem> SelftestItems { get; set; }

        /// <summary>
        /// Gets a value indicating whether thread should continue or stop.
        /// </summary>
        /// <value>true if thread should continue, false if thread should stop.</value>
        private bool ThreadShouldContinue
        {
            get
            {
                // The flag is read and written under the wrapper semaphore because Stop runs on
                // the UI thread while the test loop polls it.
                threadWrapper.SemaphoreWaitOne();
                bool result = threadShouldContinue;
                threadWrapper.SemaphoreRelease();
                return result;
            }

            set
            {
                threadWrapper.SemaphoreWaitOne();
                threadShouldContinue = value;
                threadWrapper.SemaphoreRelease();
            }
        }

        /// <summary>
        /// Starts to execute self test.
        /// </summary>
        public void Start()
        {
            ThreadShouldContinue = true;
            threadWrapper.Start(RunTests);
        }

        /// <summary>
        /// Aborts the execution thread.
        /// </summary>
        public void Stop()
        {
            // The thread is aborted before the flag is cleared; a catch in RunTests that sees the
            // flag still true can report an error from a stopped run.
            threadWrapper.Abort();
            ThreadShouldContinue = false;
        }

        /// <summary>
        /// Dispose method for the worker class.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose implementation.
        /// </summary>
        /// <param name="disposing">If disposing equals true, dispose all managed resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                var disposable = threadWrapper as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs tests.
        /// </summary>
        private void RunTests()
        {
            // Only these four exception types are caught; any other escapes on the worker thread,
            // and ExecutionFinished is then not raised.
            try
            {
                ExecuteTests();
                SendExecutionFinished();
            }
            catch (TimeoutException timeoutException)
            {
                // Errors are reported only while the run is wanted, so a stop that causes a
                // failure produces no warning.
                if (ThreadShouldContinue)
                {
                    HandleErrorOccured(timeoutException);
                }
            }
            catch (SimultaneousResourceHandlingException simultaneousResourceHandlingException)
            {
                if (ThreadShouldContinue)
                {
                    HandleErrorOccured(simultaneousResourceHandlingException);
                }
            }
            catch (InvalidDataException invalidDataException)
            {
                if (ThreadShouldContinue)
                {
                    HandleErrorOccured(invalidDataException);
                }
            }
            catch (ArgumentOutOfRangeException argumentOutOfRangeException)
            {
                if (ThreadShouldContinue)
                {
                    HandleErrorOccured(argumentOutOfRangeException);
                }
            }
        }

        /// <summary>
        /// Executes the tests.
        /// </summary>
        private void ExecuteTests()
        {
            foreach (var item in SelftestItems)
            {
                // The stop flag is checked between tests only; a test already running finishes or
                // is aborted, never cut short here.
                if (!ThreadShouldContinue)
                {
                    break;
                }

                Execution.RunTest(item);
                // Finished and results events run on the worker thread, so subscribers must
                // marshal to the UI themselves.
                OnTestFinished(item.SelftestNumber);
                SendResultsChanged();
            }
        }

        private void OnTestFinished(int testId)
        {
            var handler = TestFinished;
            if (handler != null)
            {
                handler(this, new TestFinishedEventArgs(testId));
            }
        }

        private void SendResultsChanged()
        {
            var handler = ResultsChanged;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        private void HandleErrorOccured(Exception exception)
        {
            var handler = ErrorOccured;
            if (handler != null)
            {
                handler(this, new ErrorEventArgs(exception));
            }
        }

        private void SendExecutionFinished()
        {
            var handler = ExecutionFinished;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }
    }
}
