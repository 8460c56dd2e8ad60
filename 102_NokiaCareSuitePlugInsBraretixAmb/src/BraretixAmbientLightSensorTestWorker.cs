namespace Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorTest
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading;

    using Nokia.Braretix.Connectivity;
    using Properties;

    /// <summary>
    /// Worker for ambient light sensor test plug-in.
    /// </summary>
    public class BraretixAmbientLightSensorTestWorker
    {
        /// <summary>
        /// Occurs when ambient light sensor status is changed.
        /// </summary>
        public event EventHandler<BraretixAmbientLightSensorTestEventArgs> BraretixAmbientLightSensorTestEvent;

        /// <summary>
        /// Occurs when error occurs.
        /// </summary>
        public event EventHandler<BraretixAmbientLightSensorTestErrorEventArgs> ErrorOccurred;

        /// <summary>
        /// Gets or sets BraretixAmbientLightSensorTestExecution.
        /// </summary>
        public BraretixAmbientLightSensorTestExecution Execution { get; set; }

        /// <summary>
        /// Gets or sets a thread method to run test.
        /// </summary>
        public ThreadStart MethodToRun { get; set; }

        /// <summary>
        /// Start as another thread.
        /// </summary>
        public void StartTest()
        {
            // A background thread does not keep the process alive, so closing the tool is not
            // blocked by a read that is still waiting on the device.
            Thread thread = new Thread(this.MethodToRun) { IsBackground = true };
            thread.Start();
        }

        /// <summary>
        /// Start test.
        /// </summary>
        public void Start()
        {
            // Start does the read on the calling thread; StartTest only runs whatever MethodToRun
            // is set to, so MethodToRun is set before StartTest is called.
            this.ReadAmbientLightSensorStatus();
        }

        /// <summary>
        /// Reads ambient light sensor status and reports it back to the GUI.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catches general exceptions, so that all exceptions can be traced and shown to the user.")]
        private void ReadAmbientLightSensorStatus()
        {
            AmbientLightSensorStatus ambientLightSensorStatus;

            try
            {
                ambientLightSensorStatus = this.Execution.Measure();
            }
            catch (BraretixDeviceException ldexception)
            {
                this.ReportError(ldexception.Message);
                return;
            }
            catch (InvalidOperationException iexception)
            {
                // An InvalidOperationException whose message contains "Not initialized" is
                // reported as the resource text for a connection that could not be opened. Every
                // other message is passed through as it is.
                if (iexception.Message.Contains("Not initialized"))
                {
                    this.ReportError(Resources.ConnectionCouldNotOpen);
                }
                else
                {
                    this.ReportError(iexception.Message);
                }

                return;
            }
            catch (Exception exception)
            {
                this.ReportError(exception.Message);
                return;
            }

            // The status event is raised only when Measure returned; each catch returns first, so
            // one read raises either an error or a status, never both.
            this.SendStatusEvent(ambientLightSensorStatus);
        }

        /// <summary>
        /// Report error
        /// </summary>
        /// <param name="message">error message to report</param>
        private void ReportError(string message)
        {
            this.SendErrorOccured(message);
        }

        /// <summary>
        /// Sends ErrorOccurred event if any subscribes.
        /// </summary>
        /// <param name="errorMessage">Error message to send.</param>
        private void SendErrorOccured(string errorMessage)
        {
            // The handler is copied to a local before the null check so that a subscriber removed
            // on another thread between the check and the call cannot cause a null call.
            EventHandler<BraretixAmbientLightSensorTestErrorEventArgs> handler = this.ErrorOccurred;
            if (handler != null)
            {
                BraretixAmbientLightSensorTestErrorEventArgs args = new BraretixAmbientLightSensorTestErrorEventArgs(errorMessage);
                // Handlers run on the worker thread, so subscribers marshal to the UI themselves.
                handler(this, args);
            }
        }

        /// <summary>
        /// Sends BraretixAmbientLightSensorTestEvent event if any subscribes.
        /// </summary>
        /// <param name="sensorStatus">Status to send.</param>
        private void SendStatusEvent(AmbientLightSensorStatus sensorStatus)
        {
            // The same local copy is taken here for the same reason; with no subscribers the
            // reading is dropped.
            EventHandler<BraretixAmbientLightSensorTestEventArgs> handler = this.BraretixAmbientLightSensorTestEvent;
            if (handler != null)
            {
                BraretixAmbientLightSensorTestEventArgs args = new BraretixAmbientLightSensorTestEventArgs(sensorStatus);
                handler(this, args);
            }
        }
    }
}
