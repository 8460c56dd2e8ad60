/*
 * Keeps a proximity test worker in step with the connection state reported by IPapi and relays the
 * worker's events to its own listeners. Activate subscribes to state changes and replays the
 * current state at once. Each ready state builds a new execution and worker and subscribes to that
 * worker, while a non-ready state raises the disconnection error and unsubscribes from the current
 * worker. Every state change is then passed on through PapiStateChanged. StartTest needs a worker
 * built by an earlier ready state.
 */
using System;
using System.Threading;

using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.PlugIns.PapiProximitySensorTest.Properties;

namespace Nokia.CareSuite.PlugIns.PapiProximitySensorTest {
    public class PapiProximitySensorTestModel : IPapiProximitySensorTestModel, IActivatable {
        private IPapi papi = null;
        private PapiProximitySensorTestExecution execution = null;
        private PapiProximitySensorTestWorker worker = null;

        public event EventHandler<PapiProximitySensorTestErrorEventArgs> ErrorOccured;
        public event EventHandler<PapiStateChangedEventArgs> PapiStateChanged;
        public event EventHandler<PapiProximitySensorTestEventArgs> PapiProximitySensorTestEvent;

        [System.CLSCompliant(false)]
        public PapiProximitySensorTestModel(IPapi papi) {
            this.papi = papi;
        }

        public void Activate() {
            papi.StateChanged += new EventHandler<PapiStateChangedEventArgs>(this.OnPapiStateChanged);
            // Replaying the current state lets a product that is already connected and ready set
            // up the worker without waiting for a change; if it is not ready, listeners get the
            // disconnection error right away.
            OnPapiStateChanged(this,new PapiStateChangedEventArgs(null,new PapiState(papi.ConnectionId, papi.IsProductConnected, papi.IsReady)));
        }

        public void Deactivate() {
            // A new delegate for the same instance method compares equal, so this removes the
            // handler added in Activate.
            papi.StateChanged -= new EventHandler<PapiStateChangedEventArgs>(this.OnPapiStateChanged);
            this.Release();
        }

        public void Release() {
        }

        /// <summary>
        /// Start the proximity sensor test
        /// </summary>
        public void StartTest() {
            worker.MethodToRun = new ThreadStart(worker.Start);
            worker.StartTest();
        }

        private void InitializeTest() {
            execution = new PapiProximitySensorTestExecution(this.papi);
            this.worker = new PapiProximitySensorTestWorker();
            this.worker.Execution = execution;
        }

        private void OnPapiStateChanged(object sender, PapiStateChangedEventArgs e) {
            this.Release();

            // IsReady alone decides here, unlike the presenter, which also checks
            // IsProductConnected.
            if (e.NewState.IsReady) {
                InitializeTest();

                this.worker.PapiProximitySensorTestEvent += OnProximitySensorTestEvent;
                this.worker.ErrorOccurred += new EventHandler<PapiProximitySensorTestErrorEventArgs>(OnErrorOccured);
            } else {
                this.ReportDeviceDisconnected();
                if (this.worker != null) {
                    this.worker.PapiProximitySensorTestEvent -= OnProximitySensorTestEvent;
                    this.worker.ErrorOccurred -= new EventHandler<PapiProximitySensorTestErrorEventArgs>(OnErrorOccured);
                }
            }

            // Listeners are told of the state only after the worker has been rebuilt or the
            // disconnection error has been raised.
            if (this.PapiStateChanged != null) {
                this.PapiStateChanged(this, e);
            }
        }

        private void OnProximitySensorTestEvent(object sender, PapiProximitySensorTestEventArgs e) {
            if (this.PapiProximitySensorTestEvent != null) {
                this.PapiProximitySensorTestEvent(this, e);
            }
        }

        private void OnErrorOccured(object sender, PapiProximitySensorTestErrorEventArgs e) {
            if (this.ErrorOccured != null) {
                this.ErrorOccured(this, e);
            }
        }

        private void ReportDeviceDisconnected() {
            if (this.ErrorOccured != null) {
                this.ErrorOccured(this, new PapiProximitySensorTestErrorEventArgs(Resources.ProductDisconnectedMessage));
            }
        }
    }
}
