/*
 * Runs the charging tests on a background thread and reports progress and errors through two
 * events. The model sets MethodToRun to StartUsb or StartWireless and then calls StartCharging.
 * That method drives Execution in loops that continue while ThreadController.Validate() returns
 * true. ThreadController is shared state: Started is set when the thread starts and cleared by
 * StopCharging or by any reported error, and it gates every status event, while Counter is reset
 * at each phase and advanced per reading. Exceptions from the device are turned into an error
 * event plus a Stopped status instead of leaving the thread.
 */
using System;
using System.IO;
using System.Threading;
using Nokia.Chi.Connectivity;

namespace Nokia.CareSuite.PlugIns.QuattroChargingTest
{
    public class ChargingWorker : IThreadWrapper
    {
        /// <summary>
        /// Accepted window for the wireless charging voltage reading, inclusive at both ends;
        /// StartWirelessTest stops polling once a reading falls inside it.
        /// </summary>
        private const int WirelessChargerLowLimit = 6500;
        private const int WirelessChargerHighLimit = 7500;

        public event EventHandler<QuattroChargingStatusChangedEventArgs> ChargingStatusChanged;
        public event EventHandler<QuattroChargingErrorEventArgs> ErrorOccurred;

        public int TotalAmountOfRuns { get; set; }

        public IQuattroChargingTestExecution Execution { get; set; }

        public ThreadStart MethodToRun { get; set; }

        public IThreadControl ThreadController { get; set; }

        /// <summary>
        /// Started is set before the thread exists so that its first status events pass the gate in
        /// SendStatusEvent. The thread runs wrapper.MethodToRun, so that property must be set
        /// beforehand; as a background thread it does not keep the process alive.
        /// </summary>
        public void StartCharging(IThreadWrapper wrapper)
        {
            ThreadController.Started = true;
            var myThread = new Thread(wrapper.MethodToRun) { IsBackground = true };

            myThread.Start();
        }

        /// <summary>
        /// Started is cleared before Stopped is sent because SendStatusEvent forwards Stopped only
        /// when Started is false. The running loop learns of the stop only through the shared
        /// controller.
        /// </summary>
        public void StopCharging()
        {
            ThreadController.Started = false;

            SendStatusEvent(ChargingState.Stopped, 0);
        }

        /// <summary>
        /// Runs the USB test on the calling thread and maps each exception type to a user message
        /// passed to ReportError, which also ends the run.
        /// </summary>
        public void StartUsb()
        {
            try
            {
                StartTest(Execution.SetUsbCharging);
            }
            catch (ChiDeviceException e)
            {
                ReportError("Phone returned invalid response!\n" + e.Message);
            }
            catch (ChiDeviceAuthenticationException e)
            {
                ReportError("Phone requires authentication!\n" + e.Message);
            }
            catch (TimeoutException)
            {
                ReportError("Phone is not responding. Please ensure, that your device upports wireless charging.");
            }
            catch (InvalidDataException)
            {
                ReportError("Phone is not responding. Please ensure, that your device supports wireless charging.");
            }
            catch (InvalidOperationException)
            {
                ReportError("Phone is not responding. Please ensure, that your device supports wireless charging.");
            }
            catch (Exception e)
            {
                ReportError(e.Message);
            }
        }

        public void StartWireless()
        {
            try
            {
                // Measurement starts only if switching wireless charging on returned true and the
                // detect channel read succeeded; otherwise ChargerNotRecognized is sent and
                // nothing is measured.
                bool usbDisconnectStatus = Execution.SetWirelessCharging(true);

                if (!usbDisconnectStatus || !Execution.CheckIfWirelessChargerConnected())
                {
                    SendStatusEvent(ChargingState.ChargerNotRecognized, 0);

                    return;
                }

                StartWirelessTest();
            }
            catch (ChiDeviceException e)
            {
                ReportError("Phone returned invalid response!\n" + e.Message);
            }
            catch (ChiDeviceAuthenticationException)
            {
                ReportError("Phone requires authentication!");
            }
            catch (TimeoutException)
            {
                ReportError("Phone is not responding. Please ensure, that your device upports wireless charging.");
            }
            catch (InvalidDataException)
            {
                ReportError("Phone is not responding. Please ensure, that your device supports wireless charging.");
            }
            catch (InvalidOperationException)
            {
                ReportError("Phone is not responding. Please ensure, that your device supports wireless charging.");
            }
            catch (Exception e)
            {
                ReportError(e.Message);
            }
        }

        private static bool VCharInRange(int vchar)
        {
            return vchar >= WirelessChargerLowLimit && vchar <= WirelessChargerHighLimit;
        }

        private void StartWirelessTest()
        {
            // Starting at 0, which is below the 6500 limit, forces at least one reading when
            // Validate() is true.
            int vchar = 0;

            ThreadController.Counter = 0;

            SendStatusEvent(ChargingState.WirelessCharging, 0);

            // For example, readings of 3000 and then 7000 produce two IncrementProgress events and
            // then WirelessCompleted with 7000. If the loop never runs, the reported value stays
            // 0.
            while (ThreadController.Validate() && !VCharInRange(vchar))
            {
                vchar = Execution.ReadVChar();
                SendStatusEvent(ChargingState.IncrementProgress, 0);
                ThreadController.Counter++;
            }

            ThreadController.Counter = 0;

            SendStatusEvent(ChargingState.WirelessCompleted, vchar);
        }

        /// <summary>
        /// Three steps: turn charging on and sample battery current, turn it off and sample again,
        /// then turn it back on. Counter is reset before each sampling loop.
        /// </summary>
        private void StartTest(Action<bool> action)
        {
            // Charging ON
            ThreadController.Counter = 0;

            action.Invoke(true);

            SendStatusEvent(ChargingState.UsbCharging, 0);

            while (ThreadController.Validate())
            {
                ReadIbat();
            }

            // Charging OFF
            ThreadController.Counter = 0;

            action.Invoke(false);

            SendStatusEvent(ChargingState.UsbNotCharging, 0);

            while (ThreadController.Validate())
            {
                ReadIbat();
            }

            // Charging ON
            action.Invoke(true);

            // After StopCharging or an error, Started is already false, so UsbCompleted is
            // skipped. Clearing Started afterwards marks the run as finished.
            if (ThreadController.Started)
            {
                SendStatusEvent(ChargingState.UsbCompleted, 0);
            }

            ThreadController.Started = false;
        }

        /// <summary>
        /// Takes one battery current sample and sends it as the IncrementProgress value, then
        /// sleeps SleepTime milliseconds and advances Counter. On failure it reports the error and
        /// returns without sleeping or counting, so the outer loop only continues if Validate()
        /// still allows it.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catches general exceptions, so that all exceptions can be traced and shown to the user.")]
        private void ReadIbat()
        {
            int test;

            try
            {
                test = Execution.GetIBat();
            }
            catch (ChiDeviceException e)
            {
                ReportError("Phone returned invalid response!\n" + e.Message);
                return;
            }
            catch (ChiDeviceAuthenticationException)
            {
                ReportError("Phone requires authentication!");
                return;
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
            catch (InvalidOperationException e)
            {
                ReportError("Phone is not responding. " + e.Message);
                return;
            }
            catch (Exception e)
            {
                ReportError(e.Message);
                return;
            }

            SendStatusEvent(ChargingState.IncrementProgress, test);
            Thread.Sleep(ThreadController.SleepTime);

            ThreadController.Counter++;
        }

        /// <summary>
        /// Clearing Started first lets the following Stopped through SendStatusEvent and suppresses
        /// later progress events from the loop.
        /// </summary>
        private void ReportError(string message)
        {
            ThreadController.Started = false;

            SendStatusEvent(ChargingState.Stopped, 0);
            SendErrorOccured(message);
        }

        private void SendErrorOccured(string errorMessage)
        {
            // Copying the delegate to a local keeps the null check and the call on the same
            // subscriber list even if a handler is removed in between.
            EventHandler<QuattroChargingErrorEventArgs> handler = ErrorOccurred;

            if (handler != null)
            {
                handler(this, new QuattroChargingErrorEventArgs(errorMessage));
            }
        }

        /// <summary>
        /// While Started is true, every state except Stopped is forwarded with its value. While
        /// Started is false, only Stopped is forwarded, always with value 0. Stopped sent while
        /// Started is still true, and any other state sent after Started was cleared, are dropped.
        /// </summary>
        private void SendStatusEvent(ChargingState mode, int value)
        {
            if (!ThreadController.Started || mode == ChargingState.Stopped)
            {
                if (ThreadController.Started || mode != ChargingState.Stopped)
                {
                    return;
                }

                SendStatusChangedEvent(new QuattroChargingStatusChangedEventArgs(ChargingState.Stopped, 0));

                return;
            }

            SendStatusChangedEvent(new QuattroChargingStatusChangedEventArgs(mode, value));
        }

        private void SendStatusChangedEvent(QuattroChargingStatusChangedEventArgs args)
        {
            EventHandler<QuattroChargingStatusChangedEventArgs> handler = ChargingStatusChanged;

            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
