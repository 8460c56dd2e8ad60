/*
 * Runs a sequence of self-test items on a thread started through the wrapper and reports progress
 * through events. Those events are raised on that thread. Start sets the continue flag and
 * launches RunTests. Stop aborts the thread and clears the flag. Each read and write of the flag
 * goes through the wrapper's semaphore.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Nokia.Chi;
using Nokia.Chi.Product.Selftest;

namespace Nokia.CareSuite.PlugIns.ChiSelftest
{
    public class ChiSelftestWorker : IDisposable
    {
        private bool threadShouldContinue;
        private readonly ThreadWrapperBase threadWrapper;

        public ChiSelftestWorker(ThreadWrapperBase threadWrapper)
        {
            this.threadWrapper = threadWrapper;
        }

        public event EventHandler<EventArgs> ResultsChanged;
        public event EventHandler<EventArgs> ExecutionFinished;
        public event EventHandler<ErrorEventArgs> ErrorOccured;
        public event EventHandler<TestFinishedEventArgs> TestFinished;

        public ChiSelftestExecution Execution { get; set; }
        public IEnumerable<SelftestItem> SelftestItems { get; set; }


        /// <summary>
        /// Every access takes and returns one semaphore slot, so the flag is read and written only
        /// inside the wrapper's semaphore.
        /// </summary>
        private bool ThreadShouldContinue
        {
            get
            {
                threadWrapper.SemaphoreWaitOne();
                bool semaphoreEntered = threadShouldContinue;
                threadWrapper.SemaphoreRelease();
                return semaphoreEntered;
            }
            set
            {
                threadWrapper.SemaphoreWaitOne();
                threadShouldContinue = value;
                threadWrapper.SemaphoreRelease();
            }
        }

        public void Start()
        {
            ThreadShouldContinue = true;
            threadWrapper.Start(RunTests);
        }

        /// <summary>
        /// The thread is aborted before the flag is cleared, so a run that sees the flag after this
        /// stops at its next item check.
        /// </summary>
        public void Stop()
        {
            threadWrapper.Abort();
            ThreadShouldContinue = false;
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
                var wrapper = threadWrapper as IDisposable;
                if (wrapper != null)
                {
                    wrapper.Dispose();
                }
            }
        }

        /// <summary>
        /// ExecutionFinished is raised only when every item ran without one of the four caught
        /// exceptions. In that case the loop may also have ended early because the flag was
        /// cleared.
        /// </summary>
        private void RunTests()
        {
            try
            {
                ExecuteTests();
                SendExecutionFinished();
            }
            catch (TimeoutException exception)
            {
                // Errors are reported only while the flag is still set, so failures that follow a
                // Stop are not passed on.
                if (ThreadShouldContinue)
                {
                    HandleErrorOccured(exception);
                }
            }
            catch (SimultaneousResourceHandlingException exception)
            {
                if (ThreadShouldContinue)
                {
                    HandleErrorOccured(exception);
                }
            }
            catch (InvalidDataException exception)
            {
                if (ThreadShouldContinue)
                {
                    HandleErrorOccured(exception);
                }
            }
            catch (ArgumentOutOfRangeException exception)
            {
                if (ThreadShouldContinue)
                {
                    HandleErrorOccured(exception);
                }
            }
        }

        /// <summary>
        /// For each item, the flag is checked first, then TestFinished is raised with its number,
        /// then ResultsChanged.
        /// </summary>
        private void ExecuteTests()
        {
            foreach (SelftestItem selftestItem in SelftestItems)
            {
                if (!ThreadShouldContinue)
                {
                    break;
                }

                Execution.RunTest(selftestItem);
                OnTestFinished(selftestItem.SelftestNumber);
                SendResultsChanged();
            }
        }

        private void OnTestFinished(int testId)
        {
            if (TestFinished != null)
            {
                TestFinished(this, new TestFinishedEventArgs(testId));
            }
        }

        private void SendResultsChanged()
        {
            if (ResultsChanged != null)
            {
                ResultsChanged(this, new EventArgs());
            }
        }

        private void HandleErrorOccured(Exception exception)
        {
            if (ErrorOccured != null)
            {
                ErrorOccured(this, new ErrorEventArgs(exception));
            }
        }

        private void SendExecutionFinished()
        {
            if (ExecutionFinished != null)
            {
                ExecutionFinished(this, new EventArgs());
            }
        }
    }
}
