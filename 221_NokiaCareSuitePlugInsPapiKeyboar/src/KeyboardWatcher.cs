/*
 * Polls the connected product's keyboard test on a background thread and reports changes in key
 * states through events. A single integer state moves between Started, CancelRequested and Stopped
 * through Interlocked calls, which lets callers on other threads start and stop the poll without
 * locks. StartAsync claims Started and launches a thread running Start. StopAsync asks for
 * cancellation, and the worker then stops the key test and returns the state to Stopped. Errors
 * end the poll, force Stopped and are reported through ErrorOccured.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Nokia.CareSuite.PlugIns.PapiKeyboardTest.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.PlugIns.PapiKeyboardTest.Utils;
using Nokia.ProductApi.KeyboardTest;
using Nokia.ProductApi.Product;

namespace Nokia.CareSuite.PlugIns.PapiKeyboardTest
{
    public class KeyboardWatcher
    {
        private const int Started = 1;
        private const int CancelRequested = 2;
        private const int Stopped = 3;

        private readonly IPapi papi;

        private int state;

        [CLSCompliant(false)]
        public KeyboardWatcher(IPapi papi)
        {
            this.state = Stopped;

            this.papi = papi;
        }

        public event EventHandler<KeyboardStateChangedEventArgs> KeyboardStateChanged;

        public event EventHandler<ErrorEventArgs> ErrorOccured;

        public bool StopRequested
        {
            get
            {
                // A compare-exchange whose comparand and replacement are equal never changes the
                // field; it serves as an atomic read.
                int currentValue = Interlocked.CompareExchange(
                                                            ref this.state, 
                                                            CancelRequested, 
                                                            CancelRequested);

                return currentValue == CancelRequested;
            }
        }

        public bool HasStarted
        {
            get
            {
                int currentValue = Interlocked.CompareExchange(
                                                            ref this.state, 
                                                            Started, 
                                                            Started);

                return currentValue == Started;
            }
        }

        public void StartAsync()
        {
            // If the watcher has stopped (state == Stopped), then 
            // update state and return to start the keyboard test.
            int value = Interlocked.CompareExchange(
                                                    ref this.state, 
                                                    Started, 
                                                    Stopped);
            // The exchange returned the old state. Started means a worker is already running and
            // nothing is launched. Stopped means this call won and falls through to launch one.
            if (value == Started)
            {
                return;
            }

            // If a cancellation was asked, 
            // then wait and restart the watcher
            if (value == CancelRequested)
            {
                // The previous worker has not finished yet, as when StartAsync follows StopAsync
                // right away. The loop waits until the worker sets Stopped, then takes Started for
                // the new worker.
                uint i = 0;
                while (true)
                {
                    value = Interlocked.CompareExchange(
                                                        ref this.state, 
                                                        Started, 
                                                        Stopped);
                    if (value == Stopped)
                    {
                        break;
                    }

                    // Check for restart request, this avoid a busy wait
                    if (value == CancelRequested && 
                        Thread.VolatileRead(ref this.state) == Started)
                    {
                        // Another caller moved the state from Stopped to Started after this loop
                        // last read it, so that caller launches the worker and this one leaves.
                        return;
                    }

                    // Back-off: on a single processor, or on every 100th pass (i equal to 100, 200
                    // and so on), the loop sleeps 1 ms to let the worker run; otherwise it spins
                    // briefly.
                    if (Environment.ProcessorCount == 1 ||
                        (++i % 100) == 0)
                    {
                        Thread.Sleep(1);
                    }
                    else
                    {
                        Thread.SpinWait(20);
                    }
                }
            }

            var thread = new Thread(this.Start) { IsBackground = true };
            thread.Start();
        }

        public void Start()
        {
            IKeyTest2 keyTest = null;
            try
            {
                // Only products exposing IProduct5 offer the keyboard test; any other result
                // throws and is reported through ErrorOccured by the catch below.
                IProduct5 product5 = this.papi.GetProduct() as IProduct5;
                if (product5 == null)
                {
                    throw new InvalidOperationException();
                }

                keyTest = product5.KeyboardTest.KeyTest;
                // The test type follows the product's IsSosSupported detection flag: AssertOnPress
                // when supported, Normal otherwise.
                keyTest.TestType = product5.ProductInformation.ProductDetection.ProductDetectionInformation.IsSosSupported ? EnumKeyTestType.EnumKeyTestType_AssertOnPress : EnumKeyTestType.EnumKeyTestType_Normal;

                IKeyItems keyItems = keyTest.CreateKeyItems();

                try
                {
                    keyTest.Start();
                }
                catch (COMException)
                {
                    // A first Start that fails with a COM error is retried once after a Stop; a
                    // second failure escapes to the outer catch.
                    keyTest.Stop();
                    keyTest.Start();
                }

                // oldKeysString holds the signature of the last reported batch, so a poll with an
                // unchanged batch raises no event.
                string oldKeysString = string.Empty;
                var keysInfo = new System.Collections.Generic.List<KeyInfo>();

                // Runs while the state stays Started; StopAsync turns it into CancelRequested,
                // which ends the loop after the current 10 ms poll.
                while
                    (Interlocked.CompareExchange(ref this.state, Started, Started) == Started)
                {
                    Thread.Sleep(10);

                    keyItems = keyTest.GetResults(keyItems);

                    var currentKeysNamesBuilder = new StringBuilder();
                    EnumerableExtensions.ExecuteForEach(
                        keyItems,
                        item =>
                        {
                            var keyItem = item as IKeyItem;
                            if (keyItem == null) { return; }

                            int status = keyItem.Status;
                            // Items with status zero are skipped and appear in neither the list
                            // nor the signature.
                            if (status.Equals(0)) { return; }
                            
                            string keyName = keyItem.Name;
                            if (string.IsNullOrEmpty(keyName))
                            {
                                keyName = "Unknown key";
                            }
                            
                            keysInfo.Add(new KeyInfo(keyItem.Code, keyName, (KeyStates)keyItem.Status));
                            // A signature entry is the name, then the numeric status, then a
                            // comma; for example a key named A with status 3 adds "A3,".
                            currentKeysNamesBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0}{1},", keyName, keyItem.Status);
                        }
                    );

                    if (keysInfo.Count > 0)
                    {
                        var currentKeysString = currentKeysNamesBuilder.ToString();
                        // The comparison ignores case, so a batch that differs from the previous
                        // one only in name casing raises no event.
                        if (!string.Equals(currentKeysString, oldKeysString, StringComparison.OrdinalIgnoreCase))
                        {
                            Utilities.TryHandleEvent(
                                                    this,
                                                    new KeyboardStateChangedEventArgs(keysInfo),
                                                    this.KeyboardStateChanged);


                            oldKeysString = currentKeysString;
                        }

                        // After any non-empty poll the list is emptied and the key test restarted,
                        // whether or not an event was raised.
                        keysInfo.Clear();
                        keyTest.Stop();
                        keyTest.Start();
                    }
                }

                keyTest.Stop();

                Interlocked.CompareExchange(ref this.state, Stopped, CancelRequested);
            }
            catch (Exception ex)
            {
                if (keyTest != null)
                {
                    try
                    {
                        keyTest.Stop();
                    }
                    catch (COMException)
                    {
                    }
                }

                // On failure the state is forced to Stopped whatever it was, so a later StartAsync
                // can launch a new worker.
                Interlocked.Exchange(ref this.state, Stopped);

                Utilities.TryHandleEvent(
                    this,
                    new ErrorEventArgs(Resources.KeyboardTestFailedMessage, ex),
                    this.ErrorOccured);
            }
            finally
            {
                // Also runs after the catch, where the state is already Stopped and this exchange
                // changes nothing.
                Interlocked.CompareExchange(ref this.state, Stopped, CancelRequested);
            }
        }

        public void StopAsync()
        {
            // Only Started becomes CancelRequested; when the state is Stopped or already
            // cancelling, the call does nothing. It returns at once, without waiting for the
            // worker to end.
            Interlocked.CompareExchange(ref this.state, CancelRequested, Started);
        }
    }
}
