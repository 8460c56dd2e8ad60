using System;
using System.IO;
using Nokia.CareSuite.PlugIns.FornaxCommons;
using Nokia.CareSuite.PlugIns.BraretixKeyboardTest.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Braretix;
using Nokia.Braretix.Connectivity;
using Nokia.Braretix.Product.UserInterface;

namespace Nokia.CareSuite.PlugIns.BraretixKeyboardTest
{
    public class KeyboardWatcher
    {
        /// <summary>
        /// Lifecycle values held in state: Stopped to Initializing when a start is claimed,
        /// Initializing to Started when polling begins, Initializing or Started to CancelRequested
        /// on StopPolling, and back to Stopped when the loop exits or fails.
        /// </summary>
        private const long Started = 1;
        private const long CancelRequested = 2;
        private const long Stopped = 3;
        private const long Initializing = 4;

        private readonly IBraretixIsi braretix;
        
        private ConnectivityProvider connectivityProvider;
        private IBraretixUserInterface braretixUserInterface;
        private long state;

        private KeyReporter keyReporter;
        private ThreadWrapper wrapper;

        /// <summary>
        /// Constructs a new Keyboard Watcher
        /// </summary>
        /// <param name="braretix"> Braretix instance to be used</param>
        /// <param name="wrapper"> wrapper to be used to manipulate background thread.</param>
        public KeyboardWatcher(IBraretixIsi braretix, ThreadWrapper wrapper)
        {
            // Throw exceptions if arguments are null.
            if (braretix == null)
            {
                throw new ArgumentNullException("braretix");
            }

            if (wrapper == null)
            {
                throw new ArgumentNullException("wrapper");
            }

            // Last operation.
            this.state = Stopped;

            // Initialize fields.
            this.wrapper = wrapper;
            this.braretix = braretix;
        }

        /// <summary>
        /// Occurs when the operation is beginning.
        /// </summary>
        public event EventHandler<EventArgs> Starting;

        /// <summary>
        /// Occurs when a key event has come from the PC Keyboard.
        /// </summary>
        public event EventHandler<KeyStatusEventArgs> KeyEventReceived;

        /// <summary>
        /// Occurs when a serious has occured during the operation.
        /// </summary>
        public event EventHandler<ErrorEventArgs> ErrorOccured;

        /// <summary>
        /// Gets a value indicating whether this operation has been started.
        /// </summary>
        public bool HasStarted
        {
            get
            {
                return this.State == Started;
            }
        }

        /// <summary>
        /// Reads and writes go through interlocked calls because the state is changed from the
        /// caller's thread and read by the background polling thread.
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

        /// <summary>
        /// Stops this operation, if it is started and releases any underlying resource.
        /// </summary>
        public void StopPolling()
        {
            // Request Polling stop by setting the canceled flag to true.
            // Only a starting or running loop is asked to cancel; from Stopped the state stays
            // unchanged, so a later Start is not blocked waiting in ReadCurrentState.
            long current = this.State;
            while ((current == KeyboardWatcher.Started || current == KeyboardWatcher.Initializing)
                && System.Threading.Interlocked.CompareExchange(ref this.state, KeyboardWatcher.CancelRequested, current) != current)
            {
                current = this.State;
            }

            // Unsubscribing here stops key events from reaching KeyEventReceived at once, even
            // while the loop finishes its current poll.
            this.CleanKeyReporter();

            // If calling on a different thread from background thread,
            // waits till the background thread officially stops.
            this.wrapper.AwaitCurrentThread();
        }

        /// <summary>
        /// Releases all underlying Braretix resources used by this operation.
        /// </summary>
        /// <remarks>
        /// This operation is not stopped by this method. 
        /// Call the <see cref="StopPolling"/> method to await stop of background thread.
        /// </remarks>
        public void Release()
        {
            // Release does not stop polling; call StopPolling first so the loop is no longer using
            // braretixUserInterface when it is released.
            if (this.braretixUserInterface != null)
            {
                this.braretixUserInterface.Release();
                this.braretixUserInterface = null;
            }

            if (this.connectivityProvider != null)
            {
                // connectivityProvider stays set if Dispose throws, so a later Release tries to
                // dispose it again.
                try
                {
                    this.connectivityProvider.Dispose();
                    this.connectivityProvider = null;
                }
                catch (InvalidOperationException ex)
                {
                    ErrorOccured.RaiseEvent(this, new ErrorEventArgs(Resources.ConnectionCouldNotOpen, ex));
                }
            }
        }

        /// <summary>
        /// Starts this operation asynchronously.
        /// </summary>
        public void StartPolling()
        {
            // A stopped watcher is claimed here, before its thread runs, so a StopPolling made
            // right after this call already finds a start to cancel.
            bool claimed = System.Threading.Interlocked.CompareExchange(ref this.state, Initializing, Stopped) == Stopped;
            this.wrapper.StartInBackgroundThread(() => this.Start(claimed));
        }        

        private void Start(bool claimed)
        {
            // An unclaimed start waits out a pending cancel and returns while a poll is starting
            // or running, so only one polling loop runs at a time.
            if (!claimed && (this.ReadCurrentState() != Stopped
                || System.Threading.Interlocked.CompareExchange(ref this.state, Initializing, Stopped) != Stopped))
            {
                return;
            }

            try
            {
                this.InitializeBraretixUserInterface();
            }
            catch (Exception ex)
            {
                // An open failure is reported and the method returns with State back to Stopped,
                // so no polling starts and a later start is not blocked.
                this.State = Stopped;
                ErrorOccured.RaiseEvent(this, new ErrorEventArgs(Resources.ConnectionCouldNotOpen, ex));
                return;                
            }

            this.RunTestPoll();
        }

        /// <summary>
        /// Start waits here while a stop is in progress, so a restart never overlaps the loop of
        /// the previous run. The 20 ms sleep repeats until RunTestPoll leaves CancelRequested,
        /// which can take as long as one PollKeyEvents call.
        /// </summary>
        private long ReadCurrentState()
        {
            // If we are requested to Start, yet termination was requested.
            // waits for termination to occur.
            while (this.State == CancelRequested)
            {
                MscorlibWrapper.SleepCurrentThread(20);
            }

            // Cancelation or termination operations still
            // must get through Uninitialization process.
            return this.State;
        }

        private void InitializeBraretixUserInterface()
        {
            // Create the Braretix Connection.
            this.connectivityProvider = this.braretix.GetIsiConnectivity();

            // Create Braretix UI using the Connection.
            this.braretixUserInterface = BraretixUserInterface.CreateInstance(this.connectivityProvider.Connection);

            // 5000 for configuration and 350 ms for each response; a response slower than 350 ms
            // surfaces as a failure caught in RunTestPoll.
            this.braretixUserInterface.ConfigureTimeout = 5000;
            this.braretixUserInterface.ResponseTimeout = TimeSpan.FromMilliseconds(350);

            // Initialize it.
            this.braretixUserInterface.Initialize();
        }

        private void RunTestPoll()
        {
            this.keyReporter = this.CreateKeyReporter();

            try
            {
                this.Starting.RaiseEvent(this, EventArgs.Empty);
                // Started is set only after Starting has been raised, so a handler that reads
                // HasStarted still sees false; a stop requested before this point keeps
                // CancelRequested and the loop below does not run.
                System.Threading.Interlocked.CompareExchange(ref this.state, Started, Initializing);

                this.braretixUserInterface.KeypadTestStart();

                // Loops until another thread moves State off Started; StopPolling sets
                // CancelRequested and ReportOperationFailed sets Stopped, and either ends the loop
                // on its next check.
                while (this.State == Started)
                {
                    try
                    {
                        this.keyReporter.PollKeyEvents();
                    }
                    catch (BraretixDeviceException)
                    {
                        // Exception when we don't have any key events while polling.
                    }
                }

                // Stopped is set before KeypadTestStop, so a device exception thrown by the stop
                // call finds State no longer Started, and ReportOperationFailed raises no error
                // for it.
                this.State = Stopped;
                this.braretixUserInterface.KeypadTestStop();
            }
            catch (BraretixDeviceException ex)
            {
                this.ReportOperationFailed(ex);
            }
            catch (InvalidOperationException ex)
            {
                this.ReportOperationFailed(ex);
            }
            catch (NullReferenceException ex)
            {
                this.ReportOperationFailed(ex);
            }
            catch (InvalidDataException ex)
            {
                this.ReportOperationFailed(ex);
            }
            catch (TimeoutException ex)
            {
                this.ReportOperationFailed(ex);
            }
        }

        private void ReportOperationFailed(Exception ex)
        {
            // Only a failure during an active run is reported; once a stop was requested or
            // completed, exceptions from the winding-down device calls are dropped.
            if (System.Threading.Interlocked.Exchange(ref this.state, KeyboardWatcher.Stopped) == KeyboardWatcher.Started)
            {
                this.ErrorOccured.RaiseEvent(this, new ErrorEventArgs(Resources.KeyboardTestFailedMessage, ex));
                this.CleanKeyReporter();
            }
        }

        private KeyReporter CreateKeyReporter()
        {
            KeyReporter newReporter = new KeyReporter(this.braretixUserInterface);
            newReporter.KeyEventReceived += HandleKeyEventReceived;

            return newReporter;
        }

        /// <summary>
        /// The reporter is not set to null, so calling this more than once only removes a handler
        /// that is already gone.
        /// </summary>
        private void CleanKeyReporter()
        {
            if (this.keyReporter != null)
            {
                this.keyReporter.KeyEventReceived -= HandleKeyEventReceived;
            }
        }

        private void HandleKeyEventReceived(object sender, KeyStatusEventArgs args)
        {
            this.KeyEventReceived.RaiseEvent(this, args);
        }
    }
}
