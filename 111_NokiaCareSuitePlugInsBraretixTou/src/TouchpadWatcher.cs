/*
 * Runs a device touch test on a background thread and turns its results into events. StartPolling
 * claims the watcher and hands Start to the ThreadWrapper. RunTestPoll opens connectivity, reads
 * the touch configuration, starts the test and raises Starting with the Xmax by Ymax size. It then
 * reads touch events until the state leaves Started, raising TouchpadReleased, or TouchpadTouched
 * with coordinates clamped to that size. StopPolling requests cancellation and then calls the
 * wrapper's AwaitCurrentThread. The shared state moves from Stopped to Initializing to Started,
 * can become CancelRequested from either of the last two, and returns to Stopped when the loop
 * ends or an error is reported.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using Nokia.CareSuite.PlugIns.FornaxCommons;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Braretix.Connectivity;
using Nokia.Braretix.Product.UserInterface;
using Nokia.CareSuite.PlugIns.BraretixTouchDisplayTest.Properties;

namespace Nokia.CareSuite.PlugIns.BraretixTouchDisplayTest
{
    public class TouchpadWatcher
    {
        /// <summary>
        /// State values held in the long field state, which both the calling thread and the polling
        /// thread change with compare-and-exchange.
        /// </summary>
        private const long Started = 1;
        private const long CancelRequested = 2;
        private const long Stopped = 3;
        private const long Initializing = 4;
        /// <summary>
        /// Pause in milliseconds between checks in ReadCurrentState while a cancel is still
        /// pending.
        /// </summary>
        private const int WaitBeforeRetryMs = 20;
        private readonly IBraretixIsi braretix;
        private long state;
        private ThreadWrapper wrapper;

        public TouchpadWatcher(IBraretixIsi braretix, ThreadWrapper wrapper)
        {
            if (braretix == null)
            {
                throw new ArgumentNullException("braretix");
            }

            if (wrapper == null)
            {
                throw new ArgumentNullException("wrapper");
            }

            this.state = Stopped;
            this.wrapper = wrapper;
            this.braretix = braretix;
        }

        public event EventHandler<TouchTestStartingEventArgs> Starting;

        public event EventHandler<TouchpadPositionEventArgs> TouchpadTouched;

        public event EventHandler<EventArgs> TouchpadReleased;

        public event EventHandler<ErrorEventArgs> ErrorOccurred;

        /// <summary>
        /// True only after RunTestPoll has moved Initializing to Started; false during setup, after
        /// a cancel request and after a failure.
        /// </summary>
        public bool HasStarted
        {
            get
            {
                return this.State == Started;
            }
        }

        /// <summary>
        /// Reads and writes go through MscorlibWrapper's interlocked helpers. This unconditional
        /// setter is used only to mark the end of a run as Stopped.
        /// </summary>
        private long State
        {
            get
            {
                return MscorlibWrapper.ReadInterlocked(ref this.state);
            }

            set
            {
                MscorlibWrapper.ExchangeInterlocked(ref this.state, value);
            }
        }

        public void StartPolling()
        {
            // A stopped watcher is claimed here, before its thread runs, so a StopPolling made
            // right after this call already finds a start to cancel.
            bool claimed = System.Threading.Interlocked.CompareExchange(ref this.state, Initializing, Stopped) == Stopped;
            // The thread is started whether or not the claim succeeded; when it did not, Start
            // tries the claim again itself.
            this.wrapper.StartInBackgroundThread(() => this.Start(claimed));
        }

        public void StopPolling()
        {
            // Only a starting or running poll is asked to cancel; the state is left alone when
            // stopped, so a late stop cannot turn into a pending cancel.
            long current = this.State;
            // Retries when another thread changed the state between the read and the exchange. For
            // example, if Initializing turns into Started in between, the first exchange fails and
            // the second turns Started into CancelRequested.
            while ((current == Started || current == Initializing)
                && System.Threading.Interlocked.CompareExchange(ref this.state, CancelRequested, current) != current)
            {
                current = this.State;
            }

            // Called only after any cancel request has been stored, so the polling loop, which
            // runs only while the state is Started, can already leave when this is reached.
            this.wrapper.AwaitCurrentThread();
        }

        /// <summary>
        /// Clamps a coordinate into min..max inclusive. With max 479, −3 becomes 0 and 500 becomes
        /// 479, while 200 is returned unchanged.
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

        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1305:FieldNamesMustNotUseHungarianNotation",
            Justification = "Reviewed. Suppression is OK here.")]
        private void ReportStateAndPosition(int x, int y, int xResolution, int yResolution)
        {
            var xNormalized = GetNormalized(x, 0, xResolution);
            var yNormalized = GetNormalized(y, 0, yResolution);
            this.TouchpadTouched.RaiseEvent(this, new TouchpadPositionEventArgs(xNormalized, yNormalized));
        }

        private void Start(bool claimed)
        {
            // A start claimed in StartPolling runs at once; a second StartPolling while a poll is
            // starting or running returns here, so only one polling loop runs at a time.
            if (!claimed && (this.ReadCurrentState() != Stopped
                || System.Threading.Interlocked.CompareExchange(ref this.state, Initializing, Stopped) != Stopped))
            {
                return;
            }

            // Reached with the state set to Initializing, either by StartPolling or by the
            // exchange above.
            this.RunTestPoll();
        }

        /// <summary>
        /// Sleeps in 20 ms steps while a cancel is pending, so a start arriving at that moment
        /// waits for the earlier loop to set Stopped instead of being turned away. It then returns
        /// whatever state follows.
        /// </summary>
        private long ReadCurrentState()
        {
            while (this.State == CancelRequested)
            {
                MscorlibWrapper.SleepCurrentThread(WaitBeforeRetryMs);
            }

            return this.State;
        }

        private void RunTestPoll()
        {
            // Declared outside the try so the finally block can release whichever of them was
            // created before a failure; each stays null if the failure came before it was created.
            ConnectivityProvider provider = null;
            IBraretixUserInterface userInterface = null;
            var touchEventCount = 0;
            try
            {
                provider = this.braretix.GetIsiConnectivity();
                userInterface = BraretixUserInterface.CreateInstance(provider.Connection);
                userInterface.Initialize();
                // The configuration is read before TouchTestStart. Its Xmax and Ymax give both the
                // Starting size and the clamping range for every touch event.
                var currentConfiguration = userInterface.TouchTestConfigurationRead();
                userInterface.TouchTestStart();
                this.Starting.RaiseEvent(
                    this, new TouchTestStartingEventArgs(new Size(currentConfiguration.Xmax, currentConfiguration.Ymax)));
                // Started is set only after the device accepted the start and Starting was raised;
                // a stop requested during setup keeps CancelRequested.
                System.Threading.Interlocked.CompareExchange(ref this.state, Started, Initializing);

                // Leaves the loop as soon as StopPolling swaps Started for CancelRequested. A
                // cancel that arrived during setup skips the loop entirely, since the exchange
                // above then finds no Initializing to replace.
                while (this.State == Started)
                {
                    try
                    {
                        var touchEvents = userInterface.TouchTestResultRead(out touchEventCount);

                        foreach (var touchEvent in touchEvents)
                        {
                            // A released event raises TouchpadReleased without coordinates. Every
                            // other touch state is reported as a touch at its clamped position.
                            if (touchEvent.TouchState == TouchEvent.TouchStates.TouchReleased)
                            {
                                this.TouchpadReleased.RaiseEvent(this, EventArgs.Empty);
                            }
                            else
                            {
                                this.ReportStateAndPosition(
                                    touchEvent.Xcordinate, 
                                    touchEvent.Ycordinate, 
                                    currentConfiguration.Xmax, 
                                    currentConfiguration.Ymax);
                            }
                        }
                    }
                    catch (BraretixDeviceException)
                    {
                        // Exception is ignored since no other action needs to be taken. This exception shows that no
                        // bytes were available.
                    }
                }

                // Reached only after the loop ends normally: the device test is stopped, then the
                // state returns to Stopped so a new StartPolling can claim the watcher.
                userInterface.TouchTestStop();
                this.State = Stopped;
            }
            catch (BraretixDeviceAuthenticationException exception)
            {
                // Only these six exception types are reported. Each goes through
                // ReportOperationFailed, which raises ErrorOccurred and sets Stopped.
                this.ReportOperationFailed(exception);
            }
            catch (BraretixDeviceException exception)
            {
                // A BraretixDeviceException reaching here came from setup or TouchTestStop; those
                // thrown by the reads inside the loop are caught there.
                this.ReportOperationFailed(exception);
            }
            catch (InvalidOperationException exception)
            {
                this.ReportOperationFailed(exception);
            }
            catch (NullReferenceException exception)
            {
                this.ReportOperationFailed(exception);
            }
            catch (System.IO.InvalidDataException exception)
            {
                this.ReportOperationFailed(exception);
            }
            catch (TimeoutException exception)
            {
                this.ReportOperationFailed(exception);
            }
            finally
            {
                // Runs on success, failure or cancel. The interface is released before the
                // provider it was created from is disposed.
                if (userInterface != null)
                {
                    userInterface.Release();
                }

                if (provider != null)
                {
                    try
                    {
                        // A failure while disposing the provider is reported through ErrorOccurred
                        // with the ConnectionCouldNotOpen message and does not change the state.
                        provider.Dispose();
                    }
                    catch (InvalidOperationException exception)
                    {
                        this.ErrorOccurred.RaiseEvent(
                            this, new ErrorEventArgs(Resources.ConnectionCouldNotOpen, exception));
                    }
                }
            }
        }

        /// <summary>
        /// ErrorOccurred handlers run before the state becomes Stopped, so they still see the state
        /// the run failed in. Only after that can a new StartPolling claim the watcher.
        /// </summary>
        private void ReportOperationFailed(Exception ex)
        {
            this.ErrorOccurred.RaiseEvent(this, new ErrorEventArgs(Resources.TouchpadTestFailedMessage, ex));
            this.State = Stopped;
        }
    }
}
