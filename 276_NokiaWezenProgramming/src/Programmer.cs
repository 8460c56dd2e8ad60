/*
 * Public entry point that drives a device through connecting, loading image files, handshake,
 * authentication, programming and restart. The constructor builds an image collection, a messenger
 * and the programming logic around one shared tracer. It also hands that tracer delegates that
 * raise this class's four events, so all progress, trace and output reports come back through
 * them. Callers set the connection id and input files, then call PrepareDevice for the handshake,
 * and may run StartAuthentication and FinalizeAuthentication before Program or RestartDevice.
 * Every device operation reserves the client and starts the messaging and tracing threads; a
 * finally block stops those threads and releases the reservation.
 */
namespace Nokia.Wezen.Programming
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Threading;
    using Nokia.Wezen.Programming.ImageHandling;
    using Nokia.Wezen.Programming.Logger;
    using Nokia.Wezen.Programming.Messaging;
    using Nokia.Wezen.Programming.SequenceLogic;

    /// <summary>
    ///  Class for programmer (programming SW) 
    /// </summary>
    public class Programmer : IDisposable
    {
        /// <summary>
        /// Occurs when progress value of programming is changed.
        /// </summary>
        public event EventHandler<ProgressEventArgs> ProgressChanged;

        /// <summary>
        /// Occurs when device sends trace logs.
        /// </summary>
        public event EventHandler<DeviceTraceEventArgs> DeviceTraceUpdate;

        /// <summary>
        /// Occurs when output events happens e.g, progress information, warning.
        /// </summary>
        public event EventHandler<OutputEventArgs> OutputUpdate;
        
        /// <summary>
        /// Occurs when progress state is changed.
        /// </summary>
        public event EventHandler<ProgressStateEventArgs> ProgressStateChanged;

        #region Private Fields

        private IntPtr handle;
        private bool disposed;                          // Flag: Has Dispose already been called? 
        private readonly Component component = new Component();
        /// <summary>
        /// Its stream is created once, on the first PrepareDevice, and reused by all later
        /// operations.
        /// </summary>
        private ProgrammerFuseClient fuseClient = new ProgrammerFuseClient();
        /// <summary>
        /// Shared by the image collection, the messenger and the logic; it is the only channel
        /// through which events reach subscribers.
        /// </summary>
        private Tracer tracer = new Tracer();

        /// <summary>
        /// Stays null until SetInputFiles is called. The files are read from it by PrepareDevice
        /// and, when the collection is not yet loaded, by VerifyFileCollecion.
        /// </summary>
        private IList<FileInfo> inputFiles;
        private SendingTrace sendingTrace;
        private SendingOutput sendingOutput;
        private SendProgressInfo sendProgressInfo;
        private SendProgressState sendProgressState;

        /// <summary>
        /// Both thread fields are replaced by StartThreads whenever the previous thread is no
        /// longer usable, so they only hold the threads of the latest operation.
        /// </summary>
        private Thread tracingThread;
        private Messenger messenger;
        private Thread messagingThread;
        private ProgrammingLogic logic;
        private ImageCollection imageCollection;

        /// <summary>
        /// Read only when the stream is first created; changing it afterwards has no effect on an
        /// existing connection.
        /// </summary>
        private string fuseConnectionId;
        
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets trace level of USB bus.
        /// </summary>
        public TraceLevel UsbTraceLevel { get; set; }

        /// <summary>
        /// Gets or sets trace level of UART bus.
        /// </summary>
        public TraceLevel UartTraceLevel { get; set; }

        /// <summary>
        /// Gets or sets value which determines if SW should be restored back to modem during finalization phase.
        /// When this value is true, software will be restored back to modem.
        /// </summary>
        public bool RestoreModemSw { get; set; }

        /// <summary>
        /// Gets or sets value which determines the watchdog timeout (seconds).
        /// </summary>
        public uint OsblWatchDogTimeout { get; set; }
        /// <summary>
        /// Passed to the logic when programming. When it is Secure, Program also reports the total
        /// erase area size to the tracer.
        /// </summary>
        public EraseMethod EraseMethod { get; set; }
        /// <summary>
        /// Passed to the handshake in PrepareDevice.
        /// </summary>
        public ModemVersionQuery ModemVersionQuery { get; set; }
        #endregion

        #region Public Functions

        /// <summary>
        /// Initializes a new instance of the Programmer class.
        /// </summary>
        public Programmer()
        {
            // The tracer field is initialized before this body runs, so all three parts receive
            // the same tracer instance.
            this.imageCollection = new ImageCollection(this.tracer);
            this.messenger = new Messenger(this.tracer);
            this.logic = new ProgrammingLogic(this.imageCollection, this.messenger, this.tracer);

            this.sendingTrace = new SendingTrace(this.OnDeviceTraceUpdate);
            this.sendingOutput = new SendingOutput(this.OnOutputUpdate);
            this.sendProgressInfo = new SendProgressInfo(this.OnProgressChanged);
            this.sendProgressState = new SendProgressState(this.OnProgressStateChanged);

            // After these calls, the tracer's reports are raised as events on this instance.
            this.tracer.SetTraceDelegate(this.sendingTrace);
            this.tracer.SetOutputDelegate(this.sendingOutput);
            this.tracer.SetProgressInfoDelegate(this.sendProgressInfo);
            this.tracer.SetProgressStateDelegate(this.sendProgressState);

            // Defaults are no bus tracing, modem software restored, no watchdog timeout sent,
            // normal erase, and the default modem version query.
            this.UartTraceLevel = TraceLevel.None;
            this.UsbTraceLevel = TraceLevel.None;
            this.RestoreModemSw = true;
            this.OsblWatchDogTimeout = 0;
            this.EraseMethod = EraseMethod.Normal;
            this.ModemVersionQuery = ModemVersionQuery.Default;
        }

        /// <summary>
        /// Sets connection information by given connection id
        /// </summary>
        /// <param name="connectionId"></param>
        public void SetConnection(string connectionId)
        {
            // The id is only stored here; the connection is opened later by PrepareDevice.
            this.fuseConnectionId = connectionId;
        }

        /// <summary>
        /// Sets list of input file information for programming
        /// </summary>
        public void SetInputFiles(IList<FileInfo> inputFiles)
        {
            this.inputFiles = inputFiles;
        }

        /// <summary>
        /// Prepares programming connection and states for programming by given input files. 
        /// Connection to mobile device by socket bind to fuse connection, and client is created for device communication.
        /// Images given in input array are loaded to run time memory.        
        /// </summary>
        /// <exception cref="Nokia.Fluid.Exceptions.BulkCommunicationException">Thrown when an attempt to connect to mobile device is unsuccessful.</exception>
        /// <exception cref="Nokia.Wezen.Programming.ImageHandling.CertificateException">Thrown if input file is not proper.</exception>
        [MTAThread]
        public void PrepareDevice()
        {
            // The connection is set up before the reservation and outside the try block, so a
            // failure here leaves the reservation and the threads untouched.
            this.InitializeConnection();
            this.fuseClient.SetReservedState(true);
            try
            {
                this.tracer.Initialize();
                this.tracer.LogText(this, "Preparing...");
                // The threads are started first so that the messenger's handling loop is running
                // when the handshake exchanges messages.
                this.StartThreads();
                // The progress state moves from LoadingFiles to Preparing once the files are
                // loaded.
                this.tracer.SetProgressState(ProgressState.LoadingFiles);
                this.imageCollection.LoadImageFiles(this.inputFiles);
                this.tracer.SetProgressState(ProgressState.Preparing);
                this.logic.HandShake(this.ModemVersionQuery);
                // A timeout of zero, which is the default, sends no watchdog setting at all.
                if (this.OsblWatchDogTimeout > 0)
                {
                    this.logic.SetWatchdogTimeout(this.OsblWatchDogTimeout);
                }
            }            
            finally
            {
                this.StopThreads();
                this.fuseClient.SetReservedState(false);
            }
        }

        /// <summary>
        /// Checks if authentication is required by checking the certificates
        /// </summary>
        /// <returns>true or false</returns>
        public bool IsAuthenticationRequired(out AuthenticationLevel required)
        {
            // Loads the files if needed, so this can be called before PrepareDevice; any level
            // other than None means authentication is required.
            this.VerifyFileCollecion();
            required = this.imageCollection.GetAuthenticationLevel();

            return (required == AuthenticationLevel.None) ? false : true;
        }


        /// <summary>
        /// Starts authentication process. First step before finalizing authentication.
        /// Returns challenge which is sent to server for remote authentication
        /// </summary>
        /// <param name="challenge">challenge</param>
        /// <exception cref="Nokia.Fluid.Exceptions.BulkCommunicationException">Thrown when an attempt to connect to mobile device is unsuccessful.</exception>
        /// <exception cref="System.OperationCanceledException">Thrown when preparing programming (HandShake) is not done. HandShake cannot be performed when some unknown error occurs, e.g, unsupported OSBL version. Abort function is also called</exception>
        [MTAThread]
        public void StartAuthentication(out byte[] challenge, AuthenticationLevel force = AuthenticationLevel.None)
        {            
            this.fuseClient.SetReservedState(true);
            try
            {
                this.StartThreads();
                // Throws OperationCanceledException when PrepareDevice has not completed the
                // handshake. The finally block still stops the threads and releases the
                // reservation.
                this.VerifyHandShake();
                this.tracer.LogText(this, "Starting Authentication...");

                // The challenge is obtained through the logic, and the force level is passed on to
                // it unchanged.
                this.logic.GetChallengeForAuthentication(out challenge, force);
            }
            finally
            {
                this.StopThreads();
                this.fuseClient.SetReservedState(false);
            }
        }

        /// <summary>
        /// Sends challenge response to device to finish authentication process.
        /// </summary>
        /// <param name="response">response</param>        
        /// <exception cref="Nokia.Fluid.Exceptions.BulkCommunicationException">Thrown when an attempt to connect to mobile device is unsuccessful.</exception>
        /// <exception cref="System.OperationCanceledException">Thrown when preparing programming (HandShake) is not done. HandShake cannot be performed when some unknown error occurs, e.g, unsupported OSBL version. Abort function is also called</exception>
        [MTAThread]
        public void FinalizeAuthentication(byte[] response)
        {
            this.fuseClient.SetReservedState(true);
            try
            {
                this.StartThreads();
                this.VerifyHandShake();
                this.tracer.LogText(this, "Finalize Authentication...");

                // The response is the answer to the challenge returned by StartAuthentication and
                // is handed to the logic as is.
                this.logic.SendAuthenticationResponseToDevice(response);
            }
            finally
            {
                this.StopThreads();
                this.fuseClient.SetReservedState(false);
            }
        }

        /// <summary>
        /// Programs loaded files to device.
        /// </summary>        
        /// <exception cref="Nokia.Fluid.Exceptions.BulkCommunicationException">Thrown when an attempt to connect to mobile device is unsuccessful.</exception>
        /// <exception cref="System.OperationCanceledException">Thrown when preparing programming (HandShake) is not done. HandShake cannot be performed when some unknown error occurs, e.g, unsupported OSBL version. Abort function is also called</exception>
        [MTAThread]
        public void Program()
        {
            this.fuseClient.SetReservedState(true);
            try
            {
                this.tracer.LogText(this, "Starting programming...");
                // Totals are given to the tracer before any data moves; the erase area total is
                // only set for secure erase.
                this.tracer.SetTotalDataSize(this.imageCollection.TotalDataSize);
                if (this.EraseMethod == EraseMethod.Secure)
                {
                    this.tracer.SetTotalEraseAreaSize(this.imageCollection.TotalEraseAreaSize);
                }

                this.StartThreads();

                this.logic.SetTraceMode(this.UsbTraceLevel, this.UartTraceLevel);

                // Checks run in this order: files loaded (loading them if needed), then
                // authentication done, then handshake done. The last two throw
                // OperationCanceledException before anything is programmed.
                this.VerifyFileCollecion();
                this.VerifyAuthentication();
                this.VerifyHandShake();
                
                this.logic.ProgramImageFiles(this.EraseMethod);
                // Image programming ends at 90 percent of total progress. The remaining steps
                // report finalize progress 50 before restoring the modem, and 100 at the end.
                this.tracer.SetTotalProgress(90);
                
                if (this.RestoreModemSw == true)
                {
                    this.tracer.SendFinalizeProgress(50);
                    this.tracer.SetProgressState(ProgressState.RestoringModemSw);
                    this.logic.RestoreModem();
                }
                this.tracer.SendFinalizeProgress(100);
                this.tracer.SetTotalProgress(100);
                this.tracer.LogText(this, "Programming operations completed!");
            }
            finally
            {
                this.StopThreads();
                this.fuseClient.SetReservedState(false);
            }
        }

        /// <summary>
        /// Restarts device.
        /// </summary>        
        [MTAThread]
        public void RestartDevice(RestartMode restartMode)
        {
            this.fuseClient.SetReservedState(true);
            try
            {
                this.tracer.LogText(this, "Starting to restart device...");

                this.StartThreads();
                // Restart requires both authentication and handshake, checked in that order.
                this.VerifyAuthentication();
                this.VerifyHandShake();
                this.logic.Restart(restartMode);
                this.tracer.LogText(this, "Device restarted!");
            }
            finally
            {
                this.StopThreads();
                this.fuseClient.SetReservedState(false);
            }
        }

        /// <summary>
        /// Aborts programming, if it is in progress.        
        /// </summary>
        public void Abort()
        {
            // Abort only forwards to the tracer; it takes no reservation and does not start or
            // stop threads.
            if (this.tracer != null)
            {
                this.tracer.Abort();
            }
        }

        #endregion
        #region Private Functions

        private void InitializeConnection()
        {
            // The stream is created once, and later calls keep the existing connection.
            if (this.fuseClient.IsCreated == false)
            {
                this.tracer.LogText(this, "Setup connection...");

                this.fuseClient.CreateFuseStream(this.fuseConnectionId);
                // The messenger sends and receives over the stream obtained from the client.
                this.messenger.SetConnection(this.fuseClient.GetMessageStream());
            }
        }

        internal void VerifyHandShake()
        {
            if (this.logic.IsHandShakeDone == false)
            {
                throw new OperationCanceledException("ERROR: Hand shake has not been performed!");
            }
        }

        internal void VerifyFileCollecion()
        {
            if (this.imageCollection.IsImageCollectionLoaded() == false)
            {
                this.imageCollection.LoadImageFiles(this.inputFiles);
            }
        }

        internal void VerifyAuthentication()
        {
            if (this.logic.IsAuthenticationDone() == false)
            {
                throw new OperationCanceledException("ERROR: Authentication level required for programming is not done!");
            }
        }

        internal void StartThreads()
        {
            // A new messaging thread is created only when none exists or the last one has ended.
            // The loop then polls IsAlive every 100 ms and gives up with
            // OperationCanceledException after more than 5 seconds.
            if (this.messagingThread == null || this.messagingThread.IsAlive == false)
            {
                this.messagingThread = new Thread(this.messenger.StartMessageHandling);
                this.messagingThread.Start();
                DateTime startTime = DateTime.Now;
                while (!this.messagingThread.IsAlive)
                {
                    if ((DateTime.Now - startTime).TotalSeconds > 5)
                    {
                        // Note this will never happen because th exception happens from another thread.
                        // Even when messengerThread.Start would not have thrown an exception,
                        // still it would be better to use this message as response back to caller, because
                        // now we do not know what can and what cannot happen when IsAlive == false
                        this.tracer.LogText(this, "ERROR: Unable to start messaging thread! Cannot continue operations!");
                        throw new OperationCanceledException("Unable to start messaging thread!");
                    }
                    Thread.Sleep(100);
                }
            }

            // A new tracing thread is created only when none exists or the last one has ended.
            if (this.tracingThread == null || this.tracingThread.IsAlive == false)
            {
                this.tracingThread = new Thread(this.tracer.ListenTraces);
                this.tracingThread.Start();
            }
            // This 100 ms pause runs on every call, even when both threads were already running.
            Thread.Sleep(100);
        }

        internal void StopThreads()
        {
            // Each loop is told to stop and then joined for at most 10 seconds; if it has not
            // ended by then, the method returns anyway.
            if (this.messagingThread != null && this.messagingThread.IsAlive)
            {
                this.messenger.Stop();
                this.messagingThread.Join(10000);
            }

            if (this.tracingThread != null && this.tracingThread.IsAlive)
            {
                this.tracer.StopListening();
                this.tracingThread.Join(10000);
            }
        }

        internal void OnProgressStateChanged(ProgressState state)
        {
            ProgressStateEventArgs e = new ProgressStateEventArgs(state);
            // The handler list is copied to a local first, so a subscriber removed between the
            // null check and the call cannot cause a null invocation. The other raise methods
            // below follow the same pattern.
            EventHandler<ProgressStateEventArgs> handle = this.ProgressStateChanged;
            if (handle != null)
            {
                handle(this, e);
            }
        }
        
        /// <summary>
        /// Raises the ProgressChanged events.
        /// </summary>
        internal void OnProgressChanged(int percent, double programmingSpeed)
        {
            // Invoked through the delegate given to the tracer; subscribers run synchronously on
            // the thread that invokes it.
            ProgressEventArgs e = new ProgressEventArgs(percent, programmingSpeed);
            EventHandler<ProgressEventArgs> handle = this.ProgressChanged;
            if (handle != null)
            {
                handle(this, e);
            }
        }
        
        /// <summary>
        /// Raises the DeviceTraceUpdate event.
        /// </summary>
        internal void OnDeviceTraceUpdate(string trace)
        {
            DeviceTraceEventArgs e = new DeviceTraceEventArgs(trace);
            EventHandler<DeviceTraceEventArgs> handle = this.DeviceTraceUpdate;
            if (handle != null)
            {
                handle(this, e);
            }
        }

        /// <summary>
        /// Raises the OutputUpdate event.
        /// </summary>
        internal void OnOutputUpdate(string output)
        {
            OutputEventArgs e = new OutputEventArgs(output);
            EventHandler<OutputEventArgs> handle = this.OutputUpdate;
            if (handle != null)
            {
                handle(this, e);
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Cleans Programmer properly.
        /// </summary>
        public void Dispose()
        {
            // The disposed flag makes repeated calls do nothing.
            if (this.disposed == false)
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The image collection and the client are released before the threads are stopped,
                // and disposed is set only on the disposing path.
                this.imageCollection.Dispose();
                this.fuseClient.Dispose();
                this.StopThreads();
                this.disposed = true;
            }
        }

        #endregion
    }
}
