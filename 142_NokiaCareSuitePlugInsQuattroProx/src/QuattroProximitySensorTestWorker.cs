/*
 * Polls a proximity sensor on a background thread and reports each reading or failure through
 * events. StartTest sets TestStarted, starts MethodToRun on a new background thread and records
 * that thread in pollingThread. Start loops while TestStarted holds and the current thread is the
 * recorded one, calling Execution.Measure and then pausing. A failure in Measure becomes a
 * message, clears TestStarted so the loop ends, and raises ErrorOccurred. A successful reading
 * raises QuattroProximitySensorTestEvent instead. Both events are raised on the polling thread,
 * and Execution and MethodToRun must be set before StartTest.
 */
using System;
using System.IO;
using Nokia.CareSuite.PlugIns.FornaxCommons;
using Nokia.Chi.Connectivity;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.QuattroProximitySensorTest
{
	public class QuattroProximitySensorTestWorker
	{
		public event EventHandler<QuattroProximitySensorTestEventArgs> QuattroProximitySensorTestEvent;
		public event EventHandler<QuattroProximitySensorTestErrorEventArgs> ErrorOccurred;

		// The thread most recently started by StartTest; an older loop exits when it no longer matches.
		private volatile Thread pollingThread;

		/// <summary>
		/// ReadProximitySensorStatus calls Measure on this without a null check, so a null value
		/// shows up as an error message through the general catch.
		/// </summary>
		public QuattroProximitySensorTestExecution Execution
        {
            get;
            set;
        }

        public ThreadStart MethodToRun { get; set; }

        public bool TestStarted { get; set; }

        /// <summary>
        /// Does nothing while TestStarted is already true, so repeated calls never start a second
        /// thread; after StopTest a new call starts a fresh thread, and the old loop exits once it
        /// sees pollingThread has changed.
        /// </summary>
        public void StartTest()
        {
            if (!TestStarted)
            {
                TestStarted = true;
                var t = new Thread(MethodToRun) { IsBackground = true };
                pollingThread = t;
                t.Start();
            }
        }

        /// <summary>
        /// Only clears the flag: the loop ends after its current read and pause, and the thread is
        /// not joined.
        /// </summary>
        public void StopTest()
        {
            TestStarted = false;
        }

        public void Start()
        {
            // A null pollingThread lets Start run on a caller's own thread when StartTest was
            // never used.
            while (TestStarted && (pollingThread == null || pollingThread == Thread.CurrentThread))
            {
                ReadProximitySensorStatus();
                // The 100 ms pause plus the time Measure takes sets the poll rate, so there are at
                // most about ten reads per second.
                Thread.Sleep(100);
            }
        }

        [SuppressMessage(
            "Microsoft.Design", 
            "CA1031:DoNotCatchGeneralExceptionTypes", 
            Justification = "Catches general exceptions, so that all exceptions can be traced and shown to the user.")]
        private void ReadProximitySensorStatus()
        {
            ProximitySensorStatus status;
            // Each failure type gets its own message and returns early, so no status event follows
            // an error; the last catch takes any other exception.
            try
            {
                status = Execution.Measure();
            }
            catch (TimeoutException)
            {
                ReportError("Phone is not responding. Check the connection and try again.");
                return;
            }
            catch (InvalidDataException)
            {
                ReportError("Phone is not responding. Feature is not supported or message is not recognized by the device.");
                return;
            }
            catch (InvalidOperationException iOE)
            {
                ReportError("Phone is not responding. " + iOE.Message);
                return;
            }
            catch (ChiDeviceException cde)
            {
                ReportError("Invalid response from device! " + cde.Message);
                return;
            }
            catch (ChiDeviceAuthenticationException ch)
            {
                ReportError(MessageLibrary.ErrorMessage(ch));
                return;
            }
            catch (Exception ex)
            {
                ReportError(ex.Message);
                return;
            }

            SendStatusEvent(status);
        }

        private void ReportError(string message)
        {
            // Clearing the flag before raising the event ends the loop after this iteration, so
            // one failure gives one error event.
            TestStarted = false;
            SendErrorOccured(message);
        }

        private void SendErrorOccured(string errorMessage)
        {
            // Copying the delegate to a local means a subscriber removed between the null check
            // and the call cannot cause a NullReferenceException.
            var handler = ErrorOccurred;
            if (handler != null)
            {
                var eventArg = new QuattroProximitySensorTestErrorEventArgs(errorMessage);
                handler(this, eventArg);
            }
        }

        private void SendStatusEvent(ProximitySensorStatus sensorStatus)
        {
            var handler = QuattroProximitySensorTestEvent;
            if (handler != null)
            {
                var eventArg = new QuattroProximitySensorTestEventArgs(sensorStatus);
                handler(this, eventArg);
            }
        }
	}
}
