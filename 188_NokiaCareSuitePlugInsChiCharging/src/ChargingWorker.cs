/*
 * Runs a charging test on a background thread and reports its progress through two events.
 * StartCharging marks the shared ThreadController as started and launches whatever MethodToRun
 * holds, normally StartUsb or StartWireless, which drive Execution against the device while
 * ThreadController.Validate() holds. StopCharging and every error report clear the Started flag.
 * SendStatusEvent checks that flag for every status, so progress passes only while started and
 * Stopped passes only once it is cleared. Execution and ThreadController must be set before any
 * test starts.
 */
using System;





using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.ChiChargingTest
{
    /// <summary>
    /// Handles charging feature
    /// </summary>
    public class ChargingWorker : IThreadWrapper
    {
        /// <summary>
        /// Inclusive bounds on the vchar reading that ends the wireless loop; 6500 and 7500 both
        /// count as in range.
        /// </summary>
        private const int WirelessChargerLowLimit = 6500;
        private const int WirelessChargerHighLimit = 7500;

        /// <summary>
        /// EventHandler that notifies about the charging status changes
        /// </summary>
        public event System.EventHandler<ChiChargingStatusChangedEventArgs> ChargingStatusChanged;

        /// <summary>
        /// EventHandler that notifies about occured errors
        /// </summary>
        public event System.EventHandler<ChiChargingErrorEventArgs> ErrorOccurred;

        /// <summary>
        /// Get ot sets total amount of runs to charge the device.
        /// </summary>
        public int TotalAmountOfRuns { get; set; }

        /// <summary>
        /// Provides methods to execute charging test.
        /// </summary>
        public IChiChargingTestExecution Execution { get; set; }

        /// <summary>
        /// Gets or sets method that is run in separate thread.
        /// </summary>
        public ThreadStart MethodToRun { get; set; }

        /// <summary>
        /// Gets or sets thread controller
        /// </summary>
        public IThreadControl ThreadController { get; set; }

        /// <summary>
        /// Starts charging
        /// </summary>
        /// <param name="wrapper">Wrapper to start in separate thread</param>
        public void StartCharging(IThreadWrapper wrapper)
        {
            // Set before the thread starts so that status events raised straight away by the test
            // method are not dropped by SendStatusEvent.
            ThreadController.Started = true;
            // IsBackground lets the process exit without waiting for a running test; the model
            // passes this same worker as the wrapper.
            Thread charging = new Thread(wrapper.MethodToRun) { IsBackground = true };
            charging.Start();
        }

        /// <summary>
        /// Stops charging
        /// </summary>
        public void StopCharging()
        {
            // Started must be cleared first, because SendStatusEvent lets Stopped through only
            // when Started is false; in the other order the event would be dropped.
            ThreadController.Started = false;
            SendStatusEvent(ChargingState.Stopped, 0);
        }

        /// <summary>
        /// Starts USB charging test
        /// </summary>
        public void StartUsb()
        {
            // SetUsbCharging is the on/off switch that StartTest flips between its phases.
            StartTest(Execution.SetUsbCharging);
        }

        /// <summary>
        /// Starts wireless charging test
        /// </summary>
        public void StartWireless()
        {
            try
            {
                // Wireless charging is switched on before the charger check.
                Execution.SetWirelessCharging(true);

                // A zero detect reading means no charger, so the method returns without a Stopped
                // event and Started stays set.
                if (!Execution.CheckIfWirelessChargerConnected())
                {
                    SendStatusEvent(ChargingState.ChargerNotRecognized, 0);
                    return;
                }
                StartWirelessTest();
            }
            catch (TimeoutException)
            {
                // All three exception types lead to the same stop and error report; other
                // exception types are not caught here.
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
        }

        /// <summary>
        /// For example, 7000 ends the wireless loop, while 0 (the starting value) and 7501 keep it
        /// going.
        /// </summary>
        private static bool VCharInRange(int vchar)
        {
            return vchar >= WirelessChargerLowLimit && vchar <= WirelessChargerHighLimit;
        }


        /// <summary>
        /// Polls the charging voltage until it is in range or Validate fails, sending one progress
        /// step per reading. It then reports WirelessCompleted with the last reading as its value.
        /// vchar starts at 0, which is out of range, so at least one reading is taken if Validate
        /// passes. Exceptions from ReadVChar pass up to StartWireless.
        /// </summary>
        private void StartWirelessTest()
        {
            int vchar = 0;
            ThreadController.Counter = 0;
            SendStatusEvent(ChargingState.WirelessCharging, 0);

            while (ThreadController.Validate() && !VCharInRange(vchar))
            {
                vchar = Execution.ReadVChar();
                SendStatusEvent(ChargingState.IncrementProgress, 0);
                ThreadController.Counter++;
            }
            // Counter is reset so the next run starts from zero.
            ThreadController.Counter = 0;
            SendStatusEvent(ChargingState.WirelessCompleted, vchar);
        }

        /// <summary>
        /// Runs two phases using the given switch. First the switch is turned on and current is
        /// read until Validate fails. Then it is turned off and current is read again, and finally
        /// it is turned back on. Counter is reset before each phase and advanced by ReadIbat after
        /// each successful read.
        /// </summary>
        private void StartTest(Action<bool> action)
        {
            ThreadController.Counter = 0;
            action.Invoke(true);
            SendStatusEvent(ChargingState.UsbCharging, 0);

            while (ThreadController.Validate())
            {
                ReadIbat(ChiChargingMode.Charging);
            }

            ThreadController.Counter = 0;
            action.Invoke(false);
            SendStatusEvent(ChargingState.UsbNotCharging, 0);

            while (ThreadController.Validate())
            {
                ReadIbat(ChiChargingMode.ChargingOff);
            }
            // Charging is switched back on even when the test was stopped.
            action.Invoke(true);
            // StopCharging and ReportError have already cleared Started if the test was
            // interrupted, so UsbCompleted is raised only for a test that ran to the end.
            if (ThreadController.Started)
            {
                SendStatusEvent(ChargingState.UsbCompleted, 0);
            }
            // No Stopped event is sent here; this only marks the worker idle.
            ThreadController.Started = false;
        }

        /// <summary>
        /// Reads one current sample and reports it as IncrementProgress, then sleeps SleepTime
        /// milliseconds and advances Counter. On any failure it reports an error and returns
        /// without sleeping or counting. The broad catch turns every exception on this worker
        /// thread into an ErrorOccurred event.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Catches general exceptions, so that all exceptions can be traced and shown to the user.")]
        private void ReadIbat(ChiChargingMode ntaChargingMode)
        {
            int iBat;

            try
            {
                iBat = Execution.GetIBat(ntaChargingMode);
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
            catch (InvalidOperationException ex)
            {
                ReportError("Phone is not responding. " + ex.Message);
                return;
            }
            catch (Exception ex)
            {
                ReportError(ex.Message);
                return;
            }

            SendStatusEvent(ChargingState.IncrementProgress, iBat);
            Thread.Sleep(ThreadController.SleepTime);
            ThreadController.Counter++;
        }

        /// <summary>
        /// Order matters: Started is cleared before the Stopped event so SendStatusEvent passes it,
        /// and only then is the message raised.
        /// </summary>
        private void ReportError(string message)
        {
            ThreadController.Started = false;
            SendStatusEvent(ChargingState.Stopped, 0);
            SendErrorOccured(message);
        }

        private void SendErrorOccured(string errorMessage)
        {
            // Copying the delegate to a local keeps a handler removed between the null check and
            // the call from causing a null call.
            var handler = ErrorOccurred;
            if (handler != null)
            {
                handler(this, new ChiChargingErrorEventArgs(errorMessage));
            }
        }

        /// <summary>
        /// While started, any state except Stopped passes with its value; once stopped, only
        /// Stopped passes, always with value 0. For example, IncrementProgress after an error is
        /// dropped, and a Stopped raised while still started is dropped too.
        /// </summary>
        private void SendStatusEvent(ChargingState mode, int value)
        {
            if (ThreadController.Started && mode != ChargingState.Stopped)
            {
                SendStatusChangedEvent(new ChiChargingStatusChangedEventArgs(mode, value));
            }
            else if (!ThreadController.Started && mode == ChargingState.Stopped)
            {
                SendStatusChangedEvent(new ChiChargingStatusChangedEventArgs(ChargingState.Stopped, 0));
            }
        }

        private void SendStatusChangedEvent(ChiChargingStatusChangedEventArgs args)
        {
            var handler = ChargingStatusChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
