using System;
using System.Threading;
using Nokia.CareSuite.Generic;
using Nokia.Draco;
using Nokia.Draco.Connectivity;
using Nokia.Draco.Connectivity.Messaging;
using Nokia.CareSuite.PlugIns.DracoAccelerometerTest.Properties;

namespace Nokia.CareSuite.PlugIns.DracoAccelerometerTest
{
    /// <summary>
    /// Model class used in accelerometer test.
    /// </summary>
    public class DracoAccelerometerTestModel : IDracoAccelerometerTestModel, IActivatable, IDisposable
    {
        /// <summary>
        /// Device endpoint
        /// </summary>
        private IDeviceEndpoint<IDracoConnection> draco;

        /// <summary>
        /// Reference to Draco messaging
        /// </summary>
        private IDracoIsiMessaging dracoMessaging;

        /// <summary>
        /// Reference to accelerometer test execution block
        /// </summary>
        private IDracoAccelerometerTestExecution execution;

        /// <summary>
        /// Accelerometer worker
        /// </summary>
        private AccelerometerWorker worker;

        /// <summary>
        /// Initializes a new instance of the <c>DracoAccelerometerTestModel</c> class.
        /// </summary>
        /// <param name="draco">Draco endpoint instance</param>
        public DracoAccelerometerTestModel(IDeviceEndpoint<IDracoConnection> draco)
        {
            // The endpoint is not null-checked here; Activate fails later if it is null.
            this.draco = draco;
        }

        /// <summary>
        /// Event that is raised when an error occurs in the Accelerometer feature
        /// </summary>
        public event EventHandler<DracoAccelerometerErrorEventArgs> ErrorOccured;

        /// <summary>
        /// Event that is raised when Draco status is changed
        /// </summary>
        public event EventHandler<DracoStateEventArgs> DracoStateChanged;

        /// <summary>
        /// Event that is raised when accelerometer coordinates are received
        /// </summary>
        public event EventHandler<DracoAccelerometerCoordinatesReceivedEventArgs> AccelerometerCoordinatesReceived;

        /// <summary>
        /// Activates the model.
        /// </summary>
        public void Activate()
        {
            // Subscribe first, then push the current state, so views start in the right state even
            // if no change event ever arrives.
            this.draco.Changed += this.HandleDracoStateChanged;
            this.OnDracoStateChanged(this.draco.IsEndpointReady);
        }

        /// <summary>
        /// Deactivates the model.
        /// </summary>
        public void Deactivate()
        {
            // The worker is stopped before messaging is released, so only a read already in
            // progress can still use the released messaging.
            this.draco.Changed -= this.HandleDracoStateChanged;
            if (this.worker != null)
            {
                this.worker.StopAccelerometerReads();
            }
            this.Release();
        }

        /// <summary>
        /// Starts the accelerometer test.
        /// </summary>
        public void StartTest()
        {
            // Start accelerometer status test
            worker.MethodToRun = new ThreadStart(worker.Start);
            // StartTest assumes the device was ready at least once; before that worker is null and
            // this throws.
            worker.StartAccelerometerReads(worker);
        }

        /// <summary>
        /// Stops the accelerometer test.
        /// </summary>
        public void StopTest()
        {
            if (this.worker != null)
            {
                this.worker.StopAccelerometerReads();
            }                
        }

        /// <summary>
        /// Releases all resources used by the <c>DracoAccelerometerTestModel</c> class.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the 
        /// <c>DracoAccelerometerTestModel</c>.
        /// </summary>
        /// <param name="disposing">Indicates whether the method call comes 
        /// from a managed code.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.Release();
            }
        }

        /// <summary>
        /// Releases the resources.
        /// </summary>
        private void Release()
        {
            // Safe to call repeatedly; the field is nulled so a second call does nothing.
            if (this.dracoMessaging != null)
            {
                this.dracoMessaging.Release();
                this.dracoMessaging = null;
            }
        }

        /// <summary>
        /// Initializes the accelerometer test
        /// </summary>
        private void InitializeAccelerometer()
        {
            // The endpoint is taken before the old messaging is released, so a failing GetEndpoint
            // leaves the previous messaging in place.
            IDracoConnection draco = this.draco.GetEndpoint();

            if (this.worker != null)
            {
                this.worker.StopAccelerometerReads();
                this.worker.AccelerometerCoordinatesReceived -= this.OnAccelerometerCoordinatesReceived;
                this.worker.ErrorOccurred -= this.OnErrorOccured;
            }

            this.Release();
            
            this.dracoMessaging = DracoIsiMessaging.CreateInstance(draco);
            this.dracoMessaging.Initialize();

            this.execution =
                new DracoAccelerometerTestExecution(this.dracoMessaging);

            // Each ready event builds a fresh worker; an older worker is stopped and detached
            // above before its messaging is released.
            this.worker = new AccelerometerWorker();
            this.worker.AccelerometerStarted = false;
            this.worker.Execution = this.execution;
        }

        /// <summary>
        /// Handles the draco state change event.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e"><see cref="DeviceEndpointEventArgs"/> instance containing the event data.</param>
        private void HandleDracoStateChanged(object sender, DeviceEndpointEventArgs<IDracoConnection> e)
        {
            this.OnDracoStateChanged(e.IsEndpointReady);
        }

        /// <summary>
        /// Handles the draco state change event.
        /// </summary>
        /// <param name="ready">Indicates whether the draco is ready.</param>
        private void OnDracoStateChanged(bool ready)
        {
            if (ready)
            {
                this.InitializeAccelerometer();
                // Handlers are attached to the new worker only, right after
                // InitializeAccelerometer has replaced it.
                worker.AccelerometerCoordinatesReceived += this.OnAccelerometerCoordinatesReceived;
                worker.ErrorOccurred += this.OnErrorOccured;
            }
            else
            {
                // The disconnect warning is raised before the worker's handlers are removed and
                // before the state event goes out.
                this.ReportDeviceDisconnected();

                if (worker != null)
                {
                    // Detaches only from the current worker; its polling thread is not stopped
                    // here, and the presenter's StopTest does that.
                    worker.AccelerometerCoordinatesReceived -= this.OnAccelerometerCoordinatesReceived;
                    worker.ErrorOccurred -= this.OnErrorOccured;
                }
            }

            // Listeners always hear the new state last, after the model has rebuilt or detached
            // its worker.
            var handler = this.DracoStateChanged;
            if (handler != null)
            {
                handler(this, new DracoStateEventArgs(ready));
            }
        }

        /// <summary>
        /// Handles the RX Accelerometer data changed event.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments </param>
        private void OnAccelerometerCoordinatesReceived(object sender, DracoAccelerometerCoordinatesReceivedEventArgs e)
        {
            var handler = this.AccelerometerCoordinatesReceived;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Handles the Error occured event.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments </param>
        private void OnErrorOccured(object sender, DracoAccelerometerErrorEventArgs e)
        {
            var handler = this.ErrorOccured;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Reports the device disconnected in accelerometer test.
        /// </summary>
        private void ReportDeviceDisconnected()
        {
            // Unlike the other event raisers this reads the field twice, so a concurrent
            // unsubscribe between check and call can throw.
            if (this.ErrorOccured != null)
            {
                this.ErrorOccured(
                    this,
                    new DracoAccelerometerErrorEventArgs(Resources.ProductDisconnectedMessage));
            }
        }
    }
}
