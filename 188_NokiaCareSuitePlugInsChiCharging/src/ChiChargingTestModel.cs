/*
 * Ties the plugin to the device connection. It follows ChiTest state changes and builds a fresh
 * charging stack whenever the connection becomes ready, then forwards the worker's status and
 * error events to its own subscribers. On each state change the old worker is stopped and
 * unhooked, and both device interfaces are released before anything new is created. The state
 * change is passed on last. A test starts only after SuperdongleAuthenticator authenticates
 * pelravikLabel's connection, and then runs on the worker's background thread.
 */
using System;







using System.Threading;
using Nokia.CareSuite.PlugIns.FornaxCommons;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Chi;
using Nokia.Chi.Connectivity;
using Nokia.Chi.Product.Charging;

namespace Nokia.CareSuite.PlugIns.ChiChargingTest
{
    /// <summary>
    /// Contains logic for chi based plugin that performs charging tests.
    /// </summary>
    public class ChiChargingTestModel : IChiChargingTestModel
    {
        private IChiTest chiTest;
        private IPapi papi;
        private IPelravikLabel pelravikLabel;

        private IChiCharging charging;
        private Nokia.Chi.Product.Nta2.IChiNta2 chiNta2;
        private IChiChargingTestExecution execution;
        private ChargingWorker worker;

        /// <summary>
        /// initializes a new instance of the <see cref="ChiChargingTestModel"/> class
        /// </summary>
        [CLSCompliant(false)]
        public ChiChargingTestModel(IChiTest chiTest, IPapi papi, IPelravikLabel pelravikLabel)
        {
            this.chiTest = chiTest;
            this.papi = papi;
            this.pelravikLabel = pelravikLabel;
        }

        /// <summary>
        /// Notifies when error occurs
        /// </summary>
        public event EventHandler<ChiChargingErrorEventArgs> ErrorOccured;

        /// <summary>
        /// Notifies that ChiTest state has changed
        /// </summary>
        public event EventHandler<ChiTestStateChangedEventArgs> ChiTestStateChanged;

        /// <summary>
        /// Notifies that charging state has changed.
        /// </summary>
        public event EventHandler<ChiChargingStatusChangedEventArgs> ChargingStatusChanged;

        /// <summary>
        /// Loads chi charging interface, charging test execution and subscribes to ChiTestStateChanged event.
        /// </summary>
        public void Activate()
        {
            this.chiTest.StateChanged += OnChiTestStateChanged;
            // Runs the handler once with the current state and no previous state, so a device that
            // is already ready gets its charging stack without waiting for a change.
            OnChiTestStateChanged(this, new ChiTestStateChangedEventArgs(null, new ChiTestState(this.chiTest.ConnectionId, this.chiTest.IsProductConnected, this.chiTest.IsReady)));
        }

        /// <summary>
        /// Releases chi charging interface and unsubscribes from event.
        /// </summary>
        public void Deactivate()
        {
            // Unsubscribing first keeps later state changes from rebuilding the stack during
            // teardown.
            this.chiTest.StateChanged -= OnChiTestStateChanged;

            if (worker != null)
            {
                worker.StopCharging();
            }
            Release();
        }

        /// <summary>
        /// Starts USB charging test.
        /// </summary>
        public void StartUsbTest()
        {
            // worker is dereferenced here, so a ready state must have been seen first; the test
            // runs on a background thread and this call returns at once.
            StartTest(worker.StartUsb);
        }

        /// <summary>
        /// Starts wireless charging test.
        /// </summary>
        public void StartWirelessTest()
        {
            StartTest(worker.StartWireless);
        }

        /// <summary>
        /// Stops charging test.
        /// </summary>
        public void StopTest()
        {
            if (worker != null)
            {
                worker.StopCharging();
            }               
        }

        /// <summary>
        /// Reads battery status
        /// </summary>
        public BatteryStatus ReadBatteryStatus()
        {
            return execution.ReadBatteryStatus();
        }

        /// <summary>
        /// Authentication runs on the calling thread before the worker thread starts, so if it
        /// throws no test starts. The worker is passed as its own wrapper, so StartCharging runs
        /// the method just stored in MethodToRun.
        /// </summary>
        private void StartTest(ThreadStart threadMethod)
        {
            SuperdongleAuthenticator superdongleAuthenticator = new SuperdongleAuthenticator(papi);

            superdongleAuthenticator.Authenticate(pelravikLabel.GetConnection());
            worker.MethodToRun = threadMethod;
            worker.StartCharging(worker);
        }

        private void OnChiTestStateChanged(object sender, ChiTestStateChangedEventArgs e)
        {
            // Stopping before the handlers are removed lets the Stopped event reach this model's
            // subscribers.
            if (worker != null)
            {
                worker.StopCharging();
                worker.ChargingStatusChanged -= OnChargingStatusChanged;
                worker.ErrorOccurred -= OnErrorOccured;
            }
            Release();

            // Only a ready state builds a new stack; otherwise charging and chiNta2 stay null
            // after Release.
            if (e.NewState.IsReady)
            {
                InitializeCharging();
                worker.ChargingStatusChanged += OnChargingStatusChanged;
                worker.ErrorOccurred += OnErrorOccured;
            }
            SendStateChanged(e);
        }

        private void SendStateChanged(ChiTestStateChangedEventArgs e)
        {
            var handler = ChiTestStateChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnChargingStatusChanged(object sender, ChiChargingStatusChangedEventArgs e)
        {
            var handler = ChargingStatusChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnErrorOccured(object sender, ChiChargingErrorEventArgs e)
        {
            var handler = ErrorOccured;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void InitializeCharging()
        {
            // Both device interfaces are created on the same connection and initialized before
            // being wrapped in ChiChargingTestExecution.
            var connection = chiTest.GetConnection();

            charging = ChiCharging.CreateInstance(connection);
            charging.Initialize();

            chiNta2 = Nokia.Chi.Product.Nta2.ChiNta2.CreateInstance(connection);
            chiNta2.Initialize();

            execution = new ChiChargingTestExecution(charging, chiNta2);

            // Each new worker gets its own controller, starting at Counter 0 and not started, with
            // 5 runs. SleepTime 300 makes ReadIbat pause 300 ms after each current reading.
            IThreadControl threadControl = new ThreadController();
            threadControl.Counter = 0;
            threadControl.Started = false;
            threadControl.TotalAmountOfRuns = 5;
            threadControl.SleepTime = 300;

            worker = new ChargingWorker();
            worker.Execution = execution;
            worker.ThreadController = threadControl;
        }


        /// <summary>
        /// Releases and nulls charging and chiNta2, so a repeated call skips them; execution and
        /// worker are left in place.
        /// </summary>
        private void Release()
        {
            if (charging != null)
            {
                charging.Release();
                charging = null;
            }
            if (chiNta2 != null)
            {
                chiNta2.Release();
                chiNta2 = null;
            }
        }
    }
}
