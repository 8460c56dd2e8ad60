/*
 * Polls a device keyboard test on a background thread and raises KeyboardStateChanged whenever the
 * set of pressed keys changes. An int field holds Started, CancelRequested or Stopped and is
 * changed only through Interlocked calls and volatile reads, so StartAsync, StopAsync and the
 * polling loop can run on different threads. StartAsync moves Stopped to Started and runs Start on
 * a new thread; StopAsync moves Started to CancelRequested, after which the loop stops the test
 * and sets Stopped. Each run creates and releases its own messaging; failures are raised through
 * ErrorOccured.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Nokia.CareSuite.Generic;
using Nokia.Draco.Connectivity;
using Nokia.Draco.Connectivity.Messaging;

namespace Nokia.CareSuite.PlugIns.DracoKeyboardTest
{
    public class KeyboardWatcher
    {
        private const int Started = 1;

        private const int CancelRequested = 2;

        private const int Stopped = 3;

        private readonly IDeviceEndpoint<IDracoConnection> draco;

        private int state;

        public event EventHandler<KeyboardStateChangedEventArgs> KeyboardStateChanged;

        public event EventHandler<ErrorEventArgs> ErrorOccured;

        public KeyboardWatcher(IDeviceEndpoint<IDracoConnection> draco)
        {
            this.draco = draco;
            this.state = Stopped;
        }

        public bool StopRequested
        {
            // True only between StopAsync and the moment the loop finishes winding down.
            get { return Thread.VolatileRead(ref this.state) == CancelRequested; }
        }

        public bool HasStarted
        {
            get { return Thread.VolatileRead(ref this.state) == Started; }
        }

        public void StartAsync()
        {
            // CompareExchange returns the earlier value. If that was Stopped, this call now owns
            // the Started state and goes on to create the thread.
            var state = Interlocked.CompareExchange(ref this.state, Started, Stopped);
            if (state == Started)
            {
                return;
            }

            // A previous run is still winding down; wait until it reaches Stopped, then claim the
            // state.
            if (state == CancelRequested)
            {
                for (uint waitingCounter = 0; ; )
                {
                    state = Interlocked.CompareExchange(ref this.state, Started, Stopped);
                    if (state == Stopped)
                    {
                        break;
                    }

                    // Another caller claimed the state first and already has a run going.
                    if (state == Started)
                    {
                        return;
                    }

                    // Yields with Sleep(1) on a single core, or on every 100th pass (100, 200, …),
                    // so the winding-down thread can finish; otherwise it spins briefly.
                    if (Environment.ProcessorCount == 1 || ++waitingCounter % 100 == 0)
                    {
                        Thread.Sleep(1);
                    }
                    else
                    {
                        System.Threading.Thread.SpinWait(20);
                    }
                }
            }

            // A background thread, so an active watcher does not keep the process alive.
            var thread = new System.Threading.Thread(Start) { IsBackground = true };
            thread.Start();
        }

        /// <summary>
        /// Does not claim the state itself. If it is called directly while Stopped, the loop body
        /// is skipped and the test is only started and stopped.
        /// </summary>
        public void Start()
        {
            IDracoIsiMessaging messaging = null;
            try
            {
                messaging = DracoIsiMessaging.CreateInstance(this.draco.GetEndpoint());
                messaging.Initialize();
                var test = new KeyTest(messaging);
                KeyItems result = new KeyItems();
                try
                {
                    // If the first Start throws, the test is stopped and started once more; a
                    // second failure goes to the outer catch.
                    test.Start();
                }
                catch (Exception)
                {
                    test.Stop();
                    test.Start();
                }

                // Holds the signature of the last reported key set, used to suppress repeat
                // events.
                var previousKeysNames = string.Empty;
                var keys = new List<KeyInfo>();

                while (Thread.VolatileRead(ref this.state) == Started)
                {
                    Thread.Sleep(10);

                    result = test.GetResults();

                    var currentKeysNamesBuilder = new StringBuilder();
                    result.ExecuteForEach(
                        item =>
                            {
                                var keyItem = item as KeyItem;
                                if (keyItem == null)
                                {
                                    return;
                                }

                                // Keys whose status is zero are left out of both the list and the
                                // signature.
                                if (keyItem.Status.Equals(0L))
                                {
                                    return;
                                }

                                var name = keyItem.Name;
                                if (string.IsNullOrEmpty(name))
                                {
                                    name = "Unknown key";
                                }

                                keys.Add(new KeyInfo((int)keyItem.Code, name, (KeyStates)keyItem.Status));
                                // The signature is name followed by status and a comma, so "Send"
                                // with status 1 adds "Send1,".
                                currentKeysNamesBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0}{1},", name, keyItem.Status);
                            });

                    if (keys.Count > 0)
                    {
                        var currentKeysNames = currentKeysNamesBuilder.ToString();

                        if (!string.Equals(currentKeysNames, previousKeysNames, StringComparison.OrdinalIgnoreCase))
                        {
                            // A copy is passed because keys is cleared right after.
                            Utilities.TryHandleEvent(this, new KeyboardStateChangedEventArgs(new List<KeyInfo>(keys)), this.KeyboardStateChanged);
                            previousKeysNames = currentKeysNames;
                        }

                        keys.Clear();
                        // The test is restarted after every read that contained at least one key.
                        test.Stop();
                        test.Start();
                    }
                    else
                    {
                        // With no keys active the signature is reset, so pressing the same
                        // combination again is reported again.
                        previousKeysNames = string.Empty;
                    }
                }

                test.Stop();

                // Completes the stop handshake that a waiting StartAsync is spinning on.
                Interlocked.CompareExchange(ref this.state, Stopped, CancelRequested);
            }
            catch (Exception ex)
            {
                // An error forces Stopped from any state before ErrorOccured is raised.
                Interlocked.Exchange(ref this.state, Stopped);
                Utilities.TryHandleEvent(
                    this,
                    new ErrorEventArgs(Properties.Resources.KeyboardTestFailedMessage, ex),
                    this.ErrorOccured);
            }
            finally
            {
                Interlocked.CompareExchange(ref this.state, Stopped, CancelRequested);
            }

            if (messaging != null)
            {
                // Messaging is released only after the state has returned to Stopped.
                messaging.Release();
            }
        }

        public void StopAsync()
        {
            // Only a running watcher is asked to stop. It has no effect when the watcher is
            // Stopped or already cancelling, and it returns without waiting.
            Interlocked.CompareExchange(ref this.state, CancelRequested, Started);
        }
    }
}
