using System;
using System.IO;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.ChiTouchDisplayTest.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Chi;
using Nokia.Chi.Connectivity;
using Nokia.Chi.Product.UserInterface;
using Nokia.Fuse;
using System.Diagnostics.CodeAnalysis;

namespace Nokia.CareSuite.PlugIns.ChiTouchDisplayTest
{
    /// <summary>
    /// Watches touchpad coordinates.
    /// </summary>
    public class TouchpadWatcher
    {
        /// <summary>
        /// Polling states held in a long so they can be read and swapped through the Interlocked
        /// wrappers; Stopped is set in the constructor.
        /// </summary>
        private const long Started = 1;
        private const long CancelRequested = 2;
        private const long Stopped = 3;
        private const long Initializing = 4;

        private readonly IChiTest chi;

        /// <summary>
        ///  Chi Connection.
        /// </summary>
        private IChiUserInterface chiUserInterface;

        /// <summary>
        /// Current state of the polling.
        /// </summary>
        private long state;
        private TouchReporter touchReporter;

        #region Events

        /// <summary>
        /// Notifies about touch test start.
        /// </summary>
        public event EventHandler<TouchTestStartingEventArgs> Starting;

        /// <summary>
        /// Notifies about touchpad touch.
        /// </summary>
        public event EventHandler<TouchpadPositionEventArgs> TouchpadTouched;

        /// <summary>
        /// Notifies about touchpad release.
        /// </summary>
        public event EventHandler<EventArgs> TouchpadReleased;

        /// <summary>
        /// Notifies about error.
        /// </summary>
        public event EventHandler<ErrorEventArgs> ErrorOccured;

        #endregion

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="TouchpadWatcher"/> class.
        /// </summary>
        /// <param name="chi">Initialized chi interface.</param>
        [CLSCompliant(false)]
        public TouchpadWatcher(IChiTest chi)
        {
            if (chi == null)
            {
                throw new ArgumentNullException("chi");
            }

            // Start in Stopped so a first Start call does not wait in ReadCurrentState and
            // HasStarted is false.
            State = Stopped;
            this.chi = chi;
        }

        /// <summary>
        /// Gets a value indicating whether polling has started.
        /// </summary>
        public bool HasStarted
        {
            get
            {
                return State == Started;
            }
        }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        private long State
        {
            get
            {
                // Read and write go through Interlocked because the polling thread and the caller
                // of StopPolling share this field.
                return MscorlibWrapper.ReadInterlocked(ref this.state);
            }

            set
            {
                MscorlibWrapper.ExchangeInterlocked(ref this.state, value);
            }
        }

        /// <summary>
        /// Starts polling for touchpad touches.
        /// </summary>
        public void StartPolling()
        {
            // Runs on a background thread, so an unfinished poll loop does not keep the process
            // alive; results come back only through the events. A stopped watcher is claimed here,
            // before the thread runs, so a StopPolling made right after this call is recorded.
            bool claimed = System.Threading.Interlocked.CompareExchange(ref this.state, Initializing, Stopped) == Stopped;
            MscorlibWrapper.StartInBackgroundThread(() => Start(claimed));
        }

        /// <summary>
        /// Stops polling for touchpad touches.
        /// </summary>
        public void StopPolling()
        {
            // Only a starting or running poll is asked to cancel; a stopped watcher stays Stopped.
            long current = State;
            while ((current == Started || current == Initializing)
                && System.Threading.Interlocked.CompareExchange(ref this.state, CancelRequested, current) != current)
            {
                current = State;
            }

            // Handlers are detached at once, so no touch events reach subscribers after this call
            // even while the loop finishes.
            CleanTouchReporter();
        }

        private void Start(bool claimed)
        {
            // A start claimed in StartPolling runs at once; a second start while polling starts or
            // runs does nothing; a pending cancel is first waited out so a new start can follow a
            // stop.
            if (!claimed && (ReadCurrentState() != Stopped
                || System.Threading.Interlocked.CompareExchange(ref this.state, Initializing, Stopped) != Stopped))
            {
                return;
            }

            InitializeChiUserInterface();
            if (chiUserInterface == null)
            {
                // A missing user interface is reported as a failure and sets the state to Stopped.
                this.ReportOperationFailed(new InvalidOperationException());
                return;
            }

            RunTestPoll();
        }

        private long ReadCurrentState()
        {
            // Waits in 20 ms steps until the previous poll loop has left its loop and set Stopped.
            while (State == CancelRequested)
            {
                MscorlibWrapper.SleepCurrentThread(20);
            }

            return State;
        }

        private void InitializeChiUserInterface()
        {
            // Get chi connection.
            IChiConnection chiConnection = this.chi.GetConnection();

            // Get Chi Interface
            chiUserInterface = ChiUserInterface.CreateInstance(chiConnection);
        }

        private void RunTestPoll()
        {
            try
            {
                ((IInitializable)chiUserInterface).Initialize();
                // The touch area size read here sizes both the reporter and the Starting event,
                // e.g. Xmax 240 and Ymax 320 give a 240 by 320 area.
                TouchConf touchConfiguration = chiUserInterface.TouchTestConfigurationRead();
                touchReporter = CreateTouchReporter(touchConfiguration);

                // Reset
                chiUserInterface.TouchTestStart();

                // Raised before the state becomes Started, so HasStarted is still false inside
                // Starting handlers.
                Utilities.RaiseEvent(Starting, this, new TouchTestStartingEventArgs(new System.Drawing.Size(touchConfiguration.Xmax, touchConfiguration.Ymax)));

                // Current state; a stop requested during start-up keeps CancelRequested.
                System.Threading.Interlocked.CompareExchange(ref this.state, Started, Initializing);

                // Loops until StopPolling sets CancelRequested; a messaging failure on one poll is
                // ignored so one bad read does not end the test.
                while (State == Started)
                {
                    try
                    {
                        // Read cordinates.
                        touchReporter.PollTouchEvents();
                    }
                    catch (MessagingException)
                    {
                    }
                }

                // Reset
                chiUserInterface.TouchTestStop();
                // Setting Stopped here releases any Start waiting in ReadCurrentState.
                State = Stopped;
            }
            catch (MessagingException ex)
            {
                // Any of these failures ends the test, raises ErrorOccured and leaves the state
                // Stopped; other exception types are not caught.
                ReportOperationFailed(ex);
            }
            catch (InvalidOperationException ex)
            {
                ReportOperationFailed(ex);
            }
            catch (NullReferenceException ex)
            {
                ReportOperationFailed(ex);
            }
            catch (InvalidDataException ex)
            {
                ReportOperationFailed(ex);
            }
            catch (TimeoutException ex)
            {
                ReportOperationFailed(ex);
            }
        }

        private void ReportOperationFailed(Exception ex)
        {
            Utilities.RaiseEvent(ErrorOccured, this, new ErrorEventArgs(Resources.TouchpadTestFailedMessage, ex));
            // Stopped is set after the event, so handlers still see the previous state.
            State = Stopped;
            CleanTouchReporter();
        }

        private TouchReporter CreateTouchReporter(TouchConf configuration)
        {
            // The reporter uses the same connection and the touch area bounds read from the
            // device.
            TouchReporter touchReporter = new TouchReporter(chiUserInterface, new TouchpadSettings(configuration.Xmax, configuration.Ymax));

            touchReporter.TouchpadTouched += HandleTouchpadTouched;
            touchReporter.TouchpadReleased += HandleTouchpadReleased;

            return touchReporter;
        }

        private void CleanTouchReporter()
        {
            if (touchReporter != null)
            {
                // Detaching only; the reporter itself is kept until the next start replaces it.
                touchReporter.TouchpadTouched -= HandleTouchpadTouched;
                touchReporter.TouchpadReleased -= HandleTouchpadReleased;
            }
        }

        private void HandleTouchpadTouched(object sender, TouchpadPositionEventArgs args)
        {
            Utilities.RaiseEvent(TouchpadTouched, this, args);
        }

        private void HandleTouchpadReleased(object sender, EventArgs args)
        {
            Utilities.RaiseEvent(TouchpadReleased, this, args);
        }
    }
}
