#define CODE_ANALYSIS
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Threading;
using Nokia.CareSuite.PlugIns.FornaxCommons;

namespace Nokia.CareSuite.PlugIns.PapiProximitySensorTest
{
    /// <summary>
    /// Worker class to get Proximity Sensor status
    /// </summary>
    public class PapiProximitySensorTestWorker
    {
        public event EventHandler<PapiProximitySensorTestEventArgs> PapiProximitySensorTestEvent;
        public event EventHandler<PapiProximitySensorTestErrorEventArgs> ErrorOccurred;

        /// <summary>
        /// Sets or gets proximity sensor execution class
        /// </summary>
        public PapiProximitySensorTestExecution Execution { get; set; }

        /// <summary>
        /// Sets or gets method to run
        /// </summary>
        public ThreadStart MethodToRun { get; set; }
        #region Functions

        /// <summary>
        /// Starts the test
        /// </summary>
        public void StartTest()
        {
            Thread thread = new Thread(MethodToRun) {IsBackground = true};
            thread.Start();
        }

        /// <summary>
        /// Starts or test workflow
        /// </summary>
        public void Start()
        {
            ReadProximitySensorStatus();
        }

        /// <summary>
        /// Measures and sents text if ok.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catches general exceptions, so that all exceptions can be traced and shown to the user.")]
        private void ReadProximitySensorStatus()
        {
            ProximitySensorStatus sensorStatus;
            try
            {
                sensorStatus = Execution.Measure();
            }
            catch (TimeoutException)
            {
                ReportError("Phone is not responding. Check the connection and try again.");
                return;
            }
            catch (System.IO.InvalidDataException)
            {
                ReportError("Phone is not responding. Feature is not supported or message is not recognized by the device.");
                return;
            }
            catch (InvalidOperationException e)
            {
                ReportError("Phone is not responding. " + e.Message);
                return;
            }
            catch (COMException e)
            {
                ReportError(MessageLibrary.ErrorMessage(e));
                return;
            }
            catch (Exception e)
            {
                ReportError(e.Message);
                return;
            }
            SendStatusEvent(sensorStatus);
        }

        /// <summary>
        /// Reports error and informs UI thread.
        /// </summary>
        /// <param name="message">The message to report.</param>
        private void ReportError(string message)
        {
            SendErrorOccured(message);
        }

        /// <summary>
        /// Sends error event.
        /// </summary>
        /// <param name="errorMessage">Error message to send.</param>
        private void SendErrorOccured(string errorMessage)
        {
            EventHandler<PapiProximitySensorTestErrorEventArgs> handler = ErrorOccurred;
            if (handler != null)
            {
                PapiProximitySensorTestErrorEventArgs args = new PapiProximitySensorTestErrorEventArgs(errorMessage);
                handler(this, args);
            }
        }

        /// <summary>
        /// Sends proximity sensor status event.
        /// </summary>
        /// <param name="sensorStatus">Proximity sensor status to send.</param>
        private void SendStatusEvent(ProximitySensorStatus sensorStatus)
        {
            EventHandler<PapiProximitySensorTestEventArgs> handler = PapiProximitySensorTestEvent;
            if (handler != null)
            {
                PapiProximitySensorTestEventArgs args = new PapiProximitySensorTestEventArgs(sensorStatus);
                handler(this, args);
            }
        }
        #endregion //Functions
    }
}
