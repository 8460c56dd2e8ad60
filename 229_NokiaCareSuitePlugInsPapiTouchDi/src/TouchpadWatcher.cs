/*
 * Polls the product's touchpad test on a worker thread and turns its raw readings into clamped
 * coordinates raised through TouchpadTouched. A lock-free integer state moves from Stopped to
 * Started in Start, from Started to CancelRequested in StopAsync, and back to Stopped when the
 * loop exits or a caught failure ends the run. Start waits for a previous run that is still
 * cancelling, then starts the device test, raises Starting and loops every 10 ms through
 * StartLoopBody. StartLoopBody reads one result, reports changes and restarts the device test.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.ProductApi.KeyboardTest;
using Nokia.CareSuite.PlugIns.PapiTouchDisplayTest.Properties;
using Nokia.ProductApi.Product;
using Nokia.ProductApi.ProductInformation;

namespace Nokia.CareSuite.PlugIns.PapiTouchDisplayTest
{
    [ExcludeFromCodeCoverage]
    internal class TouchpadWatcher
    {
        private const int Started = 1;
        private const int CancelRequested = 2;
        private const int Stopped = 3;
        /// <summary>
        /// Milliseconds since the last reported change after which a stored reading is cleared
        /// while the pen state is falling.
        /// </summary>
        private const int LastPositionFreezeTime = 1500;
        private readonly IPapi _papi;
        private int _state;

        public TouchpadWatcher(IPapi papi)
        {
            _state = Stopped;
            _papi = papi;
        }

        public event EventHandler<EventArgs> Starting;

        public event EventHandler<TouchpadTouchedEventArgs> TouchpadTouched;

        public event EventHandler<ErrorEventArgs> ErrorOccured;

        public bool HasStarted
        {
            // Compare-exchanging Started with Started never changes the value; it serves as an
            // atomic read of the state.
            get { return Started == Interlocked.CompareExchange(ref _state, Started, Started); }
        }

        public void StartAsync(TouchpadSettings touchpadSettings)
        {
            // A background thread does not keep the process alive if the test is still running at
            // exit.
            var thread = new Thread(Start) { IsBackground = true };
            thread.Start(touchpadSettings);
        }

        public void Start(object userState)
        {
            // The run is claimed only from Stopped; a second call while a run is active returns at
            // once.
            var previousValue = Interlocked.CompareExchange(ref _state, Started, Stopped);
            if (Started == previousValue)
            {
                return;
            }

            // A previous run was told to stop but has not finished, so this call waits until that
            // loop sets Stopped and then takes over.
            if (CancelRequested == previousValue)
            {
                uint iteration = 0;
                while (true)
                {
                    var originalValue = Interlocked.CompareExchange(ref _state, Started, Stopped);
                    if (Stopped == originalValue)
                    {
                        break;
                    }

                    // previousValue is always CancelRequested here, so this fires when another
                    // caller claimed the state first, leaving that run in charge.
                    if ((CancelRequested == previousValue) && (Started == originalValue))
                    {
                        return;
                    }

                    // Spins briefly on multi-core machines, but sleeps 1 ms on a single processor,
                    // where spinning cannot let the other thread progress, and on every hundredth
                    // iteration.
                    if ((1 == Environment.ProcessorCount) || (0 == (++iteration % 100)))
                    {
                        Thread.Sleep(1);
                    }
                    else
                    {
                        Thread.SpinWait(20);
                    }
                }
            }

            var settings = (TouchpadSettings)userState;
            // Thrown before the try block, so this reaches the caller instead of ErrorOccured.
            if (null == settings)
            {
                throw new InvalidOperationException("No touch pad settings provided.");
            }

            ITouchpadTest2 touchpadTest = null;

            try
            {
                var product = _papi.GetProduct() as IProduct5;
                if (null == product)
                {
                    throw new InvalidOperationException();
                }

                touchpadTest = product.KeyboardTest.TouchpadTest;

                var info = (IProductDetectionInformation)product.ProductInformation.ProductDetection.ProductDetectionInformation;
                // The test type follows whether product detection reports SOS support.
                touchpadTest.TestType = info.IsSosSupported ? EnumTouchpadTestType.ETouchpadTestTypeSOS : EnumTouchpadTestType.ETouchpadTestTypeNormal;
                var lastResultFullValue = string.Empty;
                var watch = new Stopwatch();
                try
                {
                    touchpadTest.Start();
                }
                catch (COMException)
                {
                    touchpadTest.Stop();
                    touchpadTest.Start();
                }

                Utilities.TryHandleEvent(this, EventArgs.Empty, Starting);
                // Runs until StopAsync moves the state to CancelRequested.
                while (Started == Interlocked.CompareExchange(ref _state, Started, Started))
                {
                    Thread.Sleep(10);

                    lastResultFullValue = StartLoopBody(touchpadTest, lastResultFullValue, watch, settings);
                }

                // The device test is stopped before the state becomes Stopped because a waiting
                // Start call takes over as soon as it sees Stopped.
                touchpadTest.Stop();
                Interlocked.Exchange(ref _state, Stopped);
            }
            catch (COMException ex)
            {
                // Best-effort Stop; its own COMException is ignored so the original error is still
                // reported.
                if (null != touchpadTest)
                {
                    try
                    {
                        touchpadTest.Stop();
                    }
                    catch (COMException)
                    {
                    }
                }

                Utilities.TryHandleEvent(this, new ErrorEventArgs(Resources.TouchpadTestFailedMessage, ex), ErrorOccured);
                Interlocked.Exchange(ref _state, Stopped);
            }
            catch (InvalidOperationException ex)
            {
                Utilities.TryHandleEvent(this, new ErrorEventArgs(Resources.TouchpadTestFailedMessage, ex), ErrorOccured);
                Interlocked.Exchange(ref _state, Stopped);
            }
            catch (NullReferenceException ex)
            {
                Utilities.TryHandleEvent(this, new ErrorEventArgs(Resources.TouchpadTestFailedMessage, ex), ErrorOccured);
                Interlocked.Exchange(ref _state, Stopped);
            }
        }

        public void StopAsync()
        {
            // Only a running watcher is asked to cancel; calling this while Stopped or already
            // cancelling has no effect, and it does not wait for the loop to end.
            Interlocked.CompareExchange(ref _state, CancelRequested, Started);
        }

        /// <summary>
        /// Clamps into the range from min to max: with 0 and 240, -3 becomes 0, 250 becomes 240 and
        /// 100 is unchanged.
        /// </summary>
        private static int GetNormalized(int coordinate, int min, int max)
        {
            if (coordinate < min)
            {
                return min;
            }

            if (coordinate > max)
            {
                return max;
            }

            return coordinate;
        }

        private void ReportStateAndPosition(int? x, int? y, TouchpadSettings settings)
        {
            // An event is raised only when both coordinates have values.
            if (x.HasValue && y.HasValue)
            {
                int calculatedX, calculatedY;
                if (CoordinatesCalculationType.UseShift == settings.CalculationType)
                {
                    // Example: raw 12800 with a shift of 6 gives 12800 >> 6 = 200.
                    calculatedX = x.Value >> settings.XShiftPixel;
                    calculatedY = y.Value >> settings.YShiftPixel;
                }
                else // this is CoordinatesCalculationType.UseTouchPerPixel
                {
                    // Example: MinimumX 4000 and TouchPerPixelX 200 turn raw 28000 into (28000 -
                    // 4000) / 200 = 120.
                    calculatedX = Convert.ToInt32(((x - settings.MinimumX) / settings.TouchPerPixelX), CultureInfo.InvariantCulture);
                    calculatedY = Convert.ToInt32(((y - settings.MinimumY) / settings.TouchPerPixelY), CultureInfo.InvariantCulture);
                }

                var normalizedX = GetNormalized(calculatedX, 0, settings.XResolution);
                var normalizedY = GetNormalized(calculatedY, 0, settings.YResolution);
                Utilities.TryHandleEvent(this, new TouchpadTouchedEventArgs(normalizedX, normalizedY), TouchpadTouched);
            }
        }

        private string StartLoopBody(ITouchpadTest2 touchpadTest, string lastResultFullValue, Stopwatch watch, TouchpadSettings settings)
        {
            var output = touchpadTest.GetResults();
            ITouchpadItem lastResultItem = null;
            // Only the first item of the result collection is used; an empty collection returns
            // the previous value unchanged.
            var iterator = output.GetEnumerator();
            if (iterator.MoveNext())
            {
                lastResultItem = (ITouchpadItem)iterator.Current;
            }

            if (null == lastResultItem)
            {
                return lastResultFullValue;
            }

            // The X|Y|PenState string is the change key compared across iterations.
            var resultFullValue = lastResultItem.CoordinateX + "|" + lastResultItem.CoordinateY + "|" + lastResultItem.PenState;

            if (EnumTouchpadTestPenState.ETouchpadTestPenState_Falling != lastResultItem.PenState)
            {
                // Events fire only when the reading differs from the previous one, and the
                // stopwatch restarts at each reported change.
                if (resultFullValue != lastResultFullValue)
                {
                    ReportStateAndPosition(lastResultItem.CoordinateX, lastResultItem.CoordinateY, settings);
                    watch.Reset();
                    watch.Start();
                }

                // restart test
                touchpadTest.Stop();
                // The device test is restarted after every non-falling reading, whether reported
                // or not, with a 10 ms pause between Stop and Start.
                Thread.Sleep(10);
                touchpadTest.Start();
            }
            else
            {
                // After a falling reading, once more than 1500 ms have passed since the last
                // reported change, the stored key is cleared so the next identical reading counts
                // as new. Before any report the stopwatch has never started, so elapsed time stays
                // 0 and nothing is cleared.
                if (lastResultFullValue.Length > 0 && watch.ElapsedMilliseconds > LastPositionFreezeTime)
                {
                    ReportStateAndPosition(null, null, settings);
                    resultFullValue = string.Empty;
                }
            }

            // The caller stores this as lastResultFullValue for the next iteration.
            return resultFullValue;
        }
    }
}
