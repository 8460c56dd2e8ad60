using System;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.ChiProximitySensorTest
{
    /// <summary>
    /// Polls the sensor on a background thread until the test is stopped or a read fails.
    /// </summary>
    public class ChiProximitySensorTestWorker : IThreadWrapper
    {
        event EventHandler<ChiProximitySensorTestEventArgs> chiProximitySensorTestEvent;
        event EventHandler<ChiProximitySensorTestErrorEventArgs> errorOccurred;

        // The thread most recently started by StartTest; an older loop exits when it no longer matches.
        private volatile Thread pollingThread;

        public event EventHandler<ChiProximitySensorTestEventArgs> ChiProximitySensorTestEvent
        {
            add
            {
                this.chiProximitySensorTestEvent += value;
            }
            remove
            {
                this.chiProximitySensorTestEvent -= value;
            }
        }

        public event EventHandler<ChiProximitySensorTestErrorEventArgs> ErrorOccurred
        {
            add { this.errorOccurred += value; }
            remove { this.errorOccurred -= value; }
        }

        /// <summary>
        /// Gets or sets ProximitySensorTestExecution class
        /// </summary>
        public ChiProximitySensorTestExecution Execution { get; set; }

        /// <summary>
        /// Gets or sets method witch implements test
        /// </summary>
        public ThreadStart MethodToRun { get; set; }

        /// <summary>
        /// Gets or sets variable what contains information about test status
        /// </summary>
        public Boolean TestStarted { get; set; }

        /// <summary>
        /// Starts test with given thread wrapper
        /// </summary>
        /// <param name="wrapper">Thread wrapper for test</param>
        public void StartTest(IThreadWrapper wrapper)
        {
            // This guard keeps a second call from starting another polling thread while one is
            // running.
            if (!TestStarted)
            {
                TestStarted = true;
                // The thread runs the wrapper's MethodToRun, not this instance's Start, so the
                // caller chooses the loop.
                Thread test = new Thread(wrapper.MethodToRun);
                // A background thread does not keep the process alive when the tool closes.
                test.IsBackground = true;
                pollingThread = test;
                test.Start();
            }
        }

        /// <summary>
        /// Stop test
        /// </summary>
        public void StopTest()
        {
            // This only clears the flag; the loop ends after its current read and sleep finish.
            TestStarted = false;
        }

        public void Start()
        {
            // Each pass takes the measurement time plus the 100 ms sleep, so readings arrive
            // somewhat slower than ten per second.
            while (TestStarted && (pollingThread == null || pollingThread == Thread.CurrentThread))
            {
                ReadProximitySensorStatus();
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Reads Proximity sensor status
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catches general exceptions, so that all exceptions can be traced and shown to the user.")]
        private void ReadProximitySensorStatus()
        {
            ProximitySensorStatus sensorStatus;
            try
            {
                // Any exception here ends polling through ReportError, and no status event is
                // raised for that pass.
                sensorStatus = Execution.Measure();
            }
            catch (System.TimeoutException)
            {
                ReportError("Phone is not responding. Check the connection and try again.");
                return;
            }
            catch (System.IO.InvalidDataException)
            {
                ReportError("Phone is not responding. Feature is not supported or message is not recognized by the device.");
                return;
            }
            catch (System.InvalidOperationException operationException)
            {
                // ThrowError in the execution class raises this type, so the message carries the
                // test server status name.
                ReportError("Phone is not responding. " + operationException.Message);
                return;
            }
            catch (Exception exe)
            {
                ReportError(exe.Message);
                return;
            }

            SendStatusEvent(sensorStatus);
        }

        /// <summary>
        /// Reports error and Stops Test
        /// </summary>
        /// <param name="message">Error message</param>
        private void ReportError(String message)
        {
            // The flag is cleared before the event is raised, so the loop stops even if a handler
            // throws.
            TestStarted = false;
            SendErrorOccured(message);
        }

        /// <summary>
        /// Sends error event
        /// </summary>
        /// <param name="errorMessage">Error message</param>
        private void SendErrorOccured(String errorMessage)
        {
            if (errorOccurred != null)
            {
                ChiProximitySensorTestErrorEventArgs e = new ChiProximitySensorTestErrorEventArgs(errorMessage);
                // Handlers run on the polling thread, not the UI thread.
                errorOccurred(this, e);
            }
        }

        /// <summary>
        /// Send status event
        /// </summary>
        private void SendStatusEvent(ProximitySensorStatus sensorStatus)
        {
            if (chiProximitySensorTestEvent != null)
            {
                ChiProximitySensorTestEventArgs e = new ChiProximitySensorTestEventArgs(sensorStatus);
                // Raised once per successful read, on the polling thread.
                chiProximitySensorTestEvent(this, e);
            }
        }
    }
}
