/*
 * Ties a test connection to an accelerometer worker and forwards the worker's events to its own
 * listeners. Activate subscribes to state changes and replays the current state at once. Each
 * ready state releases the previous sensor and builds a new sensor, execution and worker, then
 * attaches handlers. A state that is not ready raises a disconnect error and detaches the
 * handlers. StartTest and StopTest act only once a worker exists, and Deactivate and Dispose
 * release the sensor.
 */
namespace Nokia.CareSuite.PlugIns.QuattroAccelerometerTest {
    using System;
    using System.Threading;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.Chi;
    using Nokia.Chi.Connectivity;
    using Nokia.Chi.Product.Sensors;

    public class QuattroAccelerometerTestModel : IQuattroAccelerometerTestModel, IActivatable, IDisposable {
        private IChiTest chiTest;
        private IChiSensors chiSensors;
        private IQuattroAccelerometerTestExecution execution;
        private AccelerometerWorker worker;

        public event EventHandler<QuattroAccelerometerErrorEventArgs> ErrorOccured;
        public event EventHandler<ChiTestStateChangedEventArgs> ChiTestStateChanged;
        public event EventHandler<QuattroAccelerometerCoordinatesReceivedEventArgs> AccelerometerCoordinatesReceived;

        [System.CLSCompliant(false)]
        public QuattroAccelerometerTestModel(IChiTest chiTest) {
            this.chiTest = chiTest;
        }

        public void Activate() {
            chiTest.StateChanged += OnChiTestStateChanged;
            // Replays the current state at once, so a connection that is already ready gets a
            // worker without waiting for a change.
            OnChiTestStateChanged(this, new ChiTestStateChangedEventArgs(null, new ChiTestState(chiTest.ConnectionId, chiTest.IsProductConnected, chiTest.IsReady)));
        }

        /// <summary>
        /// Stops the worker before releasing the sensor, so no read uses a released sensor.
        /// </summary>
        public void Deactivate() {
            chiTest.StateChanged -= OnChiTestStateChanged;
            if (worker != null) {
                worker.StopAccelerometerReads();
            }

            Release();
        }

        /// <summary>
        /// Requires a ready connection: worker is created only when the state turns ready, so
        /// before that this does nothing.
        /// </summary>
        public void StartTest() {
            if (worker != null) {
                // Points the thread at the worker's own loop. A second StartTest while reads are
                // running does nothing, because the started flag blocks it.
                worker.MethodToRun = new ThreadStart(worker.Start);
                worker.StartAccelerometerReads(worker);
            }
        }

        public void StopTest() {
            if (worker != null) {
                worker.StopAccelerometerReads();
            }
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only an explicit Dispose releases the sensor; with disposing false nothing is done.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (disposing) {
                Release();
            }
        }

        private void Release() {
            // Setting the field to null after the release makes repeat calls, such as Deactivate
            // followed by Dispose, do nothing.
            if (chiSensors != null) {
                ((IReleasable)chiSensors).Release();
                chiSensors = null;
            }
        }

        private void InitializeAccelerometer() {
            var chiConnection = chiTest.GetConnection();
            // The old worker is stopped and its handlers are removed before its sensor is released
            // below.
            if (worker != null) {
                worker.StopAccelerometerReads();
                worker.AccelerometerCoordinatesReceived -= OnAccelerometerCoordinatesReceived;
                worker.ErrorOccurred -= OnErrorOccured;
            }

            Release();

            chiSensors = ChiSensors.CreateInstance(chiConnection);
            ((IInitializable)chiSensors).Initialize();

            execution = new QuattroAccelerometerTestExecution(chiSensors);
            // Each ready state makes a new worker; the old one is stopped and detached above.
            worker = new AccelerometerWorker {
                AccelerometerStarted = false,
                Execution = execution
            };
        }

        private void OnChiTestStateChanged(object sender, ChiTestStateChangedEventArgs e) {
            if (e.NewState.IsReady) {
                InitializeAccelerometer();

                // Handlers attach to the new worker only; the old one was detached when it was
                // replaced.
                worker.AccelerometerCoordinatesReceived += OnAccelerometerCoordinatesReceived;
                worker.ErrorOccurred += OnErrorOccured;
            } else {
                // The worker is not stopped here. With the presenter shown, the state change
                // forwarded below leads it to call StopTest.
                ReportDeviceDisconnected();

                //To avoid exception in case the worker is null.
                if (worker != null) {
                    worker.AccelerometerCoordinatesReceived -= OnAccelerometerCoordinatesReceived;
                    worker.ErrorOccurred -= OnErrorOccured;
                }
            }

            // Forwarded after the worker is replaced, so a listener that starts the test in
            // response uses the new worker.
            var handler = ChiTestStateChanged;
            if (handler != null) {
                handler(this, e);
            }
        }

        private void OnAccelerometerCoordinatesReceived(object sender, QuattroAccelerometerCoordinatesReceivedEventArgs e) {
            var handler = AccelerometerCoordinatesReceived;
            if (handler != null) {
                handler(this, e);
            }
        }

        private void OnErrorOccured(object sender, QuattroAccelerometerErrorEventArgs e) {
            var handler = ErrorOccured;
            if (handler != null) {
                handler(this, e);
            }
        }

        private void ReportDeviceDisconnected() {
            if (ErrorOccured != null) {
                ErrorOccured(this, new QuattroAccelerometerErrorEventArgs(Properties.Resources.ProductDisconnectedMessage));
            }
        }
    }
}
