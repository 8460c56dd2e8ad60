/*
 * Connects the plug-in to the device session and forwards worker events to the presenter. Activate
 * subscribes to state changes of the test session and replays its current state at once. Each
 * state change stops and unhooks any existing worker and releases the charging interface. When the
 * new state is ready, it builds a fresh charging interface, execution and worker, so test calls
 * depend on a ready state having been seen. The state change is then passed on to subscribers.
 */
using System;
using System.Threading;
using Nokia.Chi;
using Nokia.Chi.Connectivity;
using Nokia.Chi.Product.Charging;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.QuattroChargingTest
{
    public class QuattroChargingTestModel : IQuattroChargingTestModel
    {
        private readonly IChiTest chiTest;
        /// <summary>
        /// Replaced on every ready state and set to null by Release; execution and worker are
        /// replaced only together with it.
        /// </summary>
        private IChiCharging charging;
        private IQuattroChargingTestExecution execution;
        private ChargingWorker worker;

        public QuattroChargingTestModel(IChiTest chiTest)
        {
            this.chiTest = chiTest;
        }

        public event EventHandler<QuattroChargingErrorEventArgs> ErrorOccurred;
        public event EventHandler<ChiTestStateChangedEventArgs> ChiTestStateChanged;
        public event EventHandler<QuattroChargingStatusChangedEventArgs> ChargingStatusChanged;

        public void Activate()
        {
            chiTest.StateChanged += OnChiTestStateChanged;
            // Replaying the current state creates the worker right away when the session is
            // already ready, without waiting for the next change.
            OnChiTestStateChanged(this, new ChiTestStateChangedEventArgs(null, new ChiTestState(chiTest.ConnectionId, chiTest.IsProductConnected, chiTest.IsReady)));
        }

        /// <summary>
        /// Unsubscribes first so that no new worker is built during teardown, then stops any
        /// running test and releases the charging interface.
        /// </summary>
        public void Deactivate()
        {
            chiTest.StateChanged -= OnChiTestStateChanged;

            if (worker != null)
            {
                worker.StopCharging();
            }

            Release();
        }

        /// <summary>
        /// Uses the worker built by InitializeCharging; a worker exists only after at least one
        /// ready state.
        /// </summary>
        public void StartUsbTest()
        {
            StartTest(worker.StartUsb);
        }

        public void StartWirelessTest()
        {
            StartTest(worker.StartWireless);
        }

        public void StopTest()
        {
            if (worker != null)
            {
                worker.StopCharging();
            }
        }

        public BatteryStatus ReadBatteryStatus()
        {
            return execution.ReadBatteryStatus();
        }

        /// <summary>
        /// The worker passes itself as the wrapper, so the new thread runs the MethodToRun just
        /// assigned.
        /// </summary>
        private void StartTest(ThreadStart threadMethod)
        {
            worker.MethodToRun = threadMethod;
            worker.StartCharging(worker);
        }

        private void OnChiTestStateChanged(object sender, ChiTestStateChangedEventArgs e)
        {
            // The old worker is stopped and unhooked before a new one can be created, so events
            // from a finished run are not forwarded alongside the new worker's.
            if (worker != null)
            {
                // Remove event handlers so object will be garbage collected and thread will be destroyed.
                worker.StopCharging();
                worker.ChargingStatusChanged -= OnChargingStatusChanged;
                worker.ErrorOccurred -= OnErrorOccurred;
            }
            Release();

            // Only a ready state rebuilds the worker. On other states the old worker object stays
            // in the field, unhooked and stopped, with its charging interface released.
            if (e.NewState.IsReady)
            {
                InitializeCharging();
                worker.ChargingStatusChanged += OnChargingStatusChanged;
                worker.ErrorOccurred += OnErrorOccurred;
            }

            SendStateChanged(e);
        }

        private void SendStateChanged(ChiTestStateChangedEventArgs e)
        {
            EventHandler<ChiTestStateChangedEventArgs> handler = ChiTestStateChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }  
      
        private void OnChargingStatusChanged(object sender, QuattroChargingStatusChangedEventArgs e)
        {
            EventHandler<QuattroChargingStatusChangedEventArgs> handler = ChargingStatusChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnErrorOccurred(object sender, QuattroChargingErrorEventArgs e)
        {
            EventHandler<QuattroChargingErrorEventArgs> handler = ErrorOccurred;
            if (handler != null)
            {
                handler(this, e);
            }
        }
      
        private void InitializeCharging()
        {
            IChiConnection connection = chiTest.GetConnection();
          
            charging = ChiCharging.CreateInstance(connection);
            charging.Initialize();

            execution = new QuattroChargingTestExecution(charging);

            // Fresh controller for each connection: not started, Counter at 0, 5 runs, and 300 ms
            // between battery current samples.
            IThreadControl controller = new ThreadController
            {
               Counter = 0, Started = false, TotalAmountOfRuns = 5, SleepTime = 300
            };

            worker = new ChargingWorker { Execution = execution, ThreadController = controller };
        }

        /// <summary>
        /// Safe to call repeatedly; the null check skips releasing when nothing is held.
        /// </summary>
        private void Release()
        {
            if (charging != null)
            {
                charging.Release();
                charging = null;
            }
        }
    }
}
