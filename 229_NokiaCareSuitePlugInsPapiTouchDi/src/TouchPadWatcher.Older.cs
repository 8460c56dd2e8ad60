/*
 * Polls the product's touchpad test on a background thread and reports pen positions, scaled by
 * the configured shifts, through TouchPadTouched. An integer state holds Started, CancelRequested
 * or Stopped and is changed only with Interlocked calls; it coordinates Start, StopAsync and
 * HasStarted across threads. StopAsync only requests cancellation; the polling loop in Start
 * notices the request, stops the product test and sets Stopped. A Start issued while a
 * cancellation is still pending waits for Stopped before taking over. StartLoopBody handles each
 * poll and keeps the last reported value and a stopwatch between polls, so it can suppress repeats
 * and clear the position once the pen has been up for a while.
 */
using System;
using System.Threading;
using System.Diagnostics;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.ProductApi.KeyboardTest;
using Nokia.ProductApi.Product;
using Nokia.CareSuite.PlugIns.PapiTouchDisplayTest.Properties;

namespace Nokia.CareSuite.PlugIns.PapiTouchDisplayTest
{
    /// <summary>
    /// Defines touch pad watcher.
    /// </summary>
    internal class TouchPadWatcher
    {
        private const int Started = 1;

        private const int CancelRequested = 2;

        private const int Stopped = 3;

        /// <summary>
        /// Milliseconds that must pass after the last pen-down report before a pen-up sample clears
        /// the position with null coordinates.
        /// </summary>
        private const int LastPositionFreezeTime = 1500;

        private readonly IPapi papi;

        /// <summary>
        /// Shared between the polling thread and callers, and read and written only through
        /// Interlocked.
        /// </summary>
        private int state = Stopped;

        public TouchPadWatcher(IPapi papi)
        {
            this.papi = papi;
        }

        #region Events

        /// <summary>
        /// Occurs when touchpad watching starts.
        /// </summary>
        public event EventHandler<EventArgs> Starting;

        /// <summary>
        /// Occurs when touchpad watching.
        /// </summary>
        public event EventHandler<TouchPadTouchedEventArgs> TouchPadTouched;

        /// <summary>
        /// Occurs when error occurs.
        /// </summary>
        public event EventHandler<ErrorEventArgs> ErrorOccured;

        #endregion

        /// <summary>
        /// Gets a value indicating whether watching has started.
        /// </summary>
        /// <value>
        /// <c>true</c> if watching has started; otherwise, <c>false</c>.
        /// </value>
        public bool HasStarted
        {
            // A CompareExchange whose value and comparand are equal writes Started only when the
            // state already is Started, so it acts as an atomic read.
            get { return Interlocked.CompareExchange(ref state, Started, Started) == Started; }
        }

        /// <summary>
        /// Starts watching touchpad asynchronously.
        /// </summary>
        /// <param name="touchPadSettings">The touch pad settings.</param>
        public void StartAsync(TouchPadSettings touchPadSettings)
        {
            // A background thread does not keep the process alive. The settings travel as the
            // thread's start parameter.
            Thread thread = new Thread(Start) { IsBackground = true };

            thread.Start(touchPadSettings);
        }

        /// <summary>
        /// Starts watching touchpad.
        /// </summary>
        /// <param name="userState">State of the user.</param>
        public void Start(object userState)
        {
            // Claims the watcher only from Stopped; the returned old value shows which state it
            // was in.
            int oldState = Interlocked.CompareExchange(ref state, Started, Stopped);

            // already started
            if (oldState == Started)
            {
                return;
            }

            // if started Cancel mode
            if (oldState == CancelRequested)
            {
                // Waits for the previous loop to finish cancelling. Each pass tries Stopped to
                // Started again. Success breaks out and this call continues; seeing Started means
                // another Start won the race, so this call returns; seeing CancelRequested means
                // it keeps waiting.
                for (uint i = 0;;)
                {
                    int newState = Interlocked.CompareExchange(ref state, Started, Stopped);
                    if (newState == Stopped)
                    {
                        break;
                    }

                    // Another thread set state to CancelRequested again?
                    if (oldState == CancelRequested && newState == Started)
                    {
                        return; // It is Ok to return because old thread will finilize
                    }

                    //  Sleep 1 ms on single-CPU system or
                    // lock could not be acquired after spinning 100 times
                    if ((Environment.ProcessorCount == 1)
                        || ((++i % 100) == 0))
                    {
                        Thread.Sleep(1);
                    }
                    else
                    {
                        // do spinning 
                        Thread.SpinWait(20); // Spin for 20 iterations
                    }
                }
            }

            // The cast throws InvalidCastException if userState is not TouchPadSettings; null is
            // rejected explicitly.
            TouchPadSettings settings = (TouchPadSettings)userState;
            if (settings == null)
            {
                throw new InvalidOperationException("No touch pad settings provided.");
            }

            try
            {
                // A product without IProduct5 throws here, and the outer catch turns that into
                // ErrorOccured and a reset to Stopped.
                IProduct5 product = papi.GetProduct() as IProduct5;
                if (product == null)
                {
                    throw new InvalidOperationException();
                }

                ITouchpadTest2 keytest2 = product.KeyboardTest.TouchpadTest;

                // The test type follows whether product detection reports SOS support.
                if (product.ProductInformation.ProductDetection.ProductDetectionInformation.IsSosSupported)
                {
                    keytest2.TestType = EnumTouchpadTestType.Sos;
                }
                else
                {
                    keytest2.TestType = EnumTouchpadTestType.Legacy;
                }

                string lastResultFullValue = String.Empty;
                Stopwatch watch = new Stopwatch();

                // If the first Start fails with a COMException, the test is stopped and started
                // once more. A second failure goes to the outer catch.
                try
                {
                    keytest2.Start();
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    keytest2.Stop();
                    keytest2.Start();
                }

                // Starting fires only after the product test has been started.
                Utilities.TryHandleEvent(this, EventArgs.Empty, Starting);

                try
                {
                    // Polls roughly every 10 ms until StopAsync moves the state away from Started.
                    // lastResultFullValue and watch live in this method so that StartLoopBody
                    // keeps them between polls.
                    while (Interlocked.CompareExchange(ref state, Started, Started) == Started)
                    {
                        Thread.Sleep(10);
                        StartLoopBody(keytest2, ref lastResultFullValue, watch, settings);
                    }
                }
                finally
                {
                    // The product test is stopped even if a poll throws. Setting Stopped
                    // afterwards, here or in the catch, is what releases a Start that is waiting
                    // in its spin loop.
                    keytest2.Stop();
                }
                Interlocked.Exchange(ref state, Stopped);
            }
            catch (Exception e)
            {
                ErrorEventArgs args = new ErrorEventArgs(Resources.TouchpadTestFailedMessage, e);
                Utilities.TryHandleEvent(this, args, ErrorOccured);
                Interlocked.Exchange(ref state, Stopped);
            }
        }

        /// <summary>
        /// Requests to stop watching.
        /// </summary>
        public void StopAsync()
        {
            // Only changes Started to CancelRequested and returns at once without waiting. It does
            // nothing when the watcher is stopped or already cancelling.
            Interlocked.CompareExchange(ref state, CancelRequested, Started);
        }

        private void ReportStateAndPosition(int? xposition, int? yposition, TouchPadSettings settings)
        {
            // The lifted shift operators keep null as null, so a pen-up report stays (null, null).
            // With XShiftPixel 2, a raw X of 800 is reported as 200.
            var args = new TouchPadTouchedEventArgs(
                            xposition >> settings.XShiftPixel,
                            yposition >> settings.YShiftPixel);

            Utilities.TryHandleEvent(this, args, TouchPadTouched);
        }

        private void StartLoopBody(ITouchpadTest2 keytest2, ref string lastResultFullValue, Stopwatch watch, TouchPadSettings settings)
        {
            // Only the first item of the results is used. An empty result set means there is
            // nothing to report this poll.
            var results = keytest2.GetResults();
            ITouchpadItem lastResult = null;
            var enumerator = results.GetEnumerator();
            if (enumerator.MoveNext())
            {
                lastResult = (ITouchpadItem)enumerator.Current;
            }

            if (lastResult == null)
            {
                return;
            }

            // Joins X, Y and pen state into one key, so a change in any of them counts as a new
            // sample.
            string resultFullValue = lastResult.CoordinateX + "|" + lastResult.CoordinateY + "|" + lastResult.PenState;

            if (lastResult.PenState != EnumTouchpadTestPenState.Up)
            {
                // An identical sample is not reported again. A new sample restarts the stopwatch
                // that times the pen-up freeze.
                if (resultFullValue != lastResultFullValue)
                {
                    ReportStateAndPosition(lastResult.CoordinateX, lastResult.CoordinateY, settings);
                    lastResultFullValue = resultFullValue;
                    watch.Reset();
                    watch.Start();
                }

                // The product test is stopped and restarted after every sample whose pen state is
                // not Up, whether or not that sample was reported.
                keytest2.Stop();
                Thread.Sleep(10);
                keytest2.Start();
            }
            else
            {
                // The pen is up. Nothing happens if no position has been reported since the last
                // clear, or if no more than 1500 ms have passed. For example, with a report at 0
                // ms, pen-up polls at 1000 and 1500 ms do nothing, and the first poll after 1500
                // ms sends (null, null).
                if (lastResultFullValue.Length <= 0 || watch.ElapsedMilliseconds <= LastPositionFreezeTime)
                {
                    return;
                }

                ReportStateAndPosition(null, null, settings);
                // Clearing the key makes later pen-up polls return early, so the clear is sent
                // only once.
                lastResultFullValue = String.Empty;
            }
        }
    }
}
