/*
 * Base class for a start/stop device test whose work is queued through
 * SystemContext.Instance.QueueUserWorkItem and whose outcome is reported through events.
 * Subclasses supply StartTest and StopTest. Both run under one shared lock, so a start and a stop
 * never overlap. The testCompleted flag, read and written under the same lock, lets only the first
 * stop after a successful start call StopTest and raise RunTestCompleted. All three events are
 * raised from inside the queued work item, not from the caller of the Async methods.
 */
namespace Nokia.CareSuite.PlugIns.PapiToneGenerator
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Threading;
    using Nokia.CareSuite.ProductAdaptation;

    /// <summary>
    /// Represents an audio test.
    /// </summary>
    internal abstract class AudioTest : IAudioTest
    {
        /// <summary>
        /// <see cref="object"/> member to sync on b/c <see cref="Monitor"/> uses references.
        /// </summary>
        private readonly object syncObject = new object();

        /// <summary>
        /// Never null, because the constructor throws ArgumentNullException, so subclasses can use
        /// Papi without checking.
        /// </summary>
        private readonly IPapi papi;

        /// <summary>
        /// Cleared after each StartTest that returns and set by the first StopTestAsync after it.
        /// Later stops see true and return silently.
        /// </summary>
        private bool testCompleted;

        public event EventHandler RunTestStarted;

        public event EventHandler<AsyncCompletedEventArgs> RunTestCompleted;

        public event EventHandler<ErrorOccuredEventArgs> ErrorOccured;

        /// <summary>
        /// Gets the PAPI subject.
        /// </summary>
        protected IPapi Papi
        {
            get
            {
                return this.papi;
            }
        }

        /// <summary>
        /// Runs the tone test.
        /// </summary>
        /// <param name="configuration">The tone generator configuration to use for the test.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "COMException is being caught specifically here.")]
        public void RunTestAsync(ToneGeneratorConfiguration configuration)
        {
            // Only COMException is caught. It becomes RunTestCompleted with the exception as
            // Error, and RunTestStarted is not raised. testCompleted is reset only after StartTest
            // returns, so a failed start leaves the flag unchanged.
            SystemContext.Instance.QueueUserWorkItem(delegate
            {
                try
                {
                    lock (this.syncObject)
                    {
                        this.StartTest(configuration);
                        this.testCompleted = false;
                    }

                    // Raised after the lock is released.
                    this.OnTestStarted();
                }
                catch (COMException exception)
                {
                    this.OnTestCompleted(new AsyncCompletedEventArgs(exception, false, null));
                }
            });
        }

        /// <summary>
        /// Stops the audio test.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "COMException is being caught specifically here.")]
        public void StopTestAsync()
        {
            SystemContext.Instance.QueueUserWorkItem(delegate
            {
                // A COMException from StopTest is kept and passed as the Error of
                // RunTestCompleted, so a failing stop still completes. testCompleted is set before
                // StopTest runs, so a failed stop is not repeated by later calls.
                Exception exception = null;
                try
                {
                    lock (this.syncObject)
                    {
                        if (this.testCompleted)
                        {
                            // For example, when the tone-length timer fires after a manual stop,
                            // this work item ends here without raising any event.
                            return;
                        }
                        else
                        {
                            this.testCompleted = true;
                        }

                        this.StopTest();
                    }
                }
                catch (COMException comException)
                {
                    exception = comException;
                }

                this.OnTestCompleted(new AsyncCompletedEventArgs(exception, false, null));
            });
        }

        /// <summary>
        /// Starts the test.
        /// </summary>
        /// <param name="configuration">Storage for tone generator parameters.</param>
        protected abstract void StartTest(ToneGeneratorConfiguration configuration);

        /// <summary>
        /// Stops the test.
        /// </summary>
        protected abstract void StopTest();

        /// <summary>
        /// Internal, so only subclasses in this assembly can be built, and each must pass a
        /// non-null PAPI.
        /// </summary>
        internal AudioTest(IPapi papi)
        {
            if (ReferenceEquals(papi, null))
            {
                throw new ArgumentNullException("papi");
            }

            this.papi = papi;
        }

        /// <summary>
        /// Raises ErrorOccured without ending the test or touching testCompleted. Listeners must
        /// stop the test themselves, as the presenter does.
        /// </summary>
        protected virtual void OnErrorOccured(ErrorOccuredEventArgs e)
        {
            if (this.ErrorOccured != null)
            {
                this.ErrorOccured(this, e);
            }
        }

        private void OnTestCompleted(AsyncCompletedEventArgs args)
        {
            if (this.RunTestCompleted != null)
            {
                this.RunTestCompleted(this, args);
            }
        }

        private void OnTestStarted()
        {
            if (this.RunTestStarted != null)
            {
                this.RunTestStarted(this, EventArgs.Empty);
            }
        }
    }
}
