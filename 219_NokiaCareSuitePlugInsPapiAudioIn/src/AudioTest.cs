/*
 * Base for audio tests whose start and stop work runs in work items queued through SystemContext,
 * with results reported through two events. A shared lock keeps the subclass's Start and Finish
 * from running at once. The testCompleted flag lets only the first stop after a run call Finish
 * and report completion. Only COM exceptions are caught and turned into completion events.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.PapiAudioInputTest
{
    /// <summary>
    /// Audio test base class.
    /// </summary>
    [ExcludeFromCodeCoverage]

    abstract class AudioTest : IAudioTest
    {
        /// <summary>
        /// Held around Start, Finish and the flag, since start and stop run in separate work items.
        /// </summary>
        private readonly object syncObject = new object();
        private readonly IPapi papi;
        /// <summary>
        /// Set when a stop calls Finish and cleared after each successful Start.
        /// </summary>
        private bool testCompleted;

        internal AudioTest(IPapi papi)
        {
            if (papi == null)
            {
                throw new ArgumentNullException("papi");
            }

            this.papi = papi;
        }

        public event EventHandler RunTestStarted;
        public event EventHandler<AsyncCompletedEventArgs> RunTestCompleted;

        protected IPapi Papi
        {
            get { return papi; }
        }

        /// <summary>
        /// Starts the audio feature run test asynchronous.
        /// </summary>
        public void RunTestAsync(AudioInputConfiguration configuration)
        {
            SystemContext.Instance.QueueUserWorkItem(delegate
            {
                try
                {
                    lock (syncObject)
                    {
                        this.Start(configuration);
                        // Cleared only after Start returns, so a failed start leaves the flag
                        // unchanged.
                        this.testCompleted = false;
                    }

                    // Raised outside the lock, so handlers do not run while it is held.
                    this.OnTestStarted();
                }
                catch (COMException comException)
                {
                    // A failed start is reported as a completion carrying the COM error, and no
                    // start event is raised.
                    this.OnTestCompleted(new AsyncCompletedEventArgs(comException, false, null));
                }
            });
        }

        /// <summary>
        /// Stops the audio feature run test asynchronous.
        /// </summary>
        public void StopTestAsync()
        {
            SystemContext.Instance.QueueUserWorkItem(delegate
            {
                Exception exception = null;
                try
                {
                    lock (syncObject)
                    {
                       ////Check the testCompleted flag to avoid sending another stop command when 
                       ////the stop button is clicked multiple times without starting the test again
                        if (this.testCompleted)
                        {
                            // Returning here also skips the completion event, so a repeated stop
                            // raises nothing.
                            return;
                        }

                        // Set before Finish, so the next stop is ignored even if Finish throws.
                        this.testCompleted = true;
                        this.Finish();
                    }
                }
                catch (COMException comException)
                {
                    exception = comException;
                }

                // Error is null when Finish succeeded and holds the COM exception otherwise.
                this.OnTestCompleted(new AsyncCompletedEventArgs(exception, false, null));
            });
        }

        protected abstract void Start(AudioInputConfiguration configuration);

        protected abstract void Finish();

        private void OnTestCompleted(AsyncCompletedEventArgs args)
        {
            // Copied to a local so the null check and the call use the same handler.
            EventHandler<AsyncCompletedEventArgs> handler = this.RunTestCompleted;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        private void OnTestStarted()
        {
            EventHandler handler = this.RunTestStarted;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
