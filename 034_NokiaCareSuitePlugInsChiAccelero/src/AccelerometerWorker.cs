using System;
using System.IO;
using System.Threading;
using System.Diagnostics.CodeAnalysis;

namespace Nokia.CareSuite.PlugIns.ChiAccelerometerTest
{
    /// <summary>
    /// This class defines coordinates of accelerometer. Individual coordinates are described by
    /// X,Y and Z.
    /// </summary>
    public class AccelerometerCoordinates
    {
        /// <summary>
        /// Gravity on the X axis
        /// </summary>
        public double GravityX { get; set; }

        /// <summary>
        /// Gravity on the Y axis
        /// </summary>
        public double GravityY { get; set; }

        /// <summary>
        /// Gravity on the Z axis
        /// </summary>
        public double GravityZ { get; set; }
    }

    /// <summary>
    /// This class is used to read accelerometer coordinates from another thread. Once
    /// reading value has been completed event is fired.
    /// </summary>
    public class AccelerometerWorker : IThreadWrapper
    {
        #region "Events"

        /// <summary>
        /// This event is fired when coordinates has been succesfully
        /// read from device.
        /// </summary>
        public event EventHandler<ChiAccelerometerCoordinatesReceivedEventArgs>
            AccelerometerCoordinatesReceived;

        /// <summary>
        /// This event is fired when an error has occurred during reading coordinates.
        /// </summary>
        public event EventHandler<ChiAccelerometerErrorEventArgs> ErrorOccurred;

        #endregion

        #region "IThreadWrapper"

        /// <summary>
        /// Execution object.
        /// </summary>
        public IChiAccelerometerTestExecution Execution
        {
            get;
            set;
        }

        /// <summary>
        /// Primary thread delegate.
        /// </summary>
        public ThreadStart MethodToRun
        {
            get;
            set;
        }

        /// <summary>
        /// Indicates state of reading coordinates.
        /// </summary>
        public bool AccelerometerStarted
        {
            get;
            set;
        }

        /// <summary>
        /// This method starts accelerometer read in a new thread.
        /// </summary>
        /// <param name="wrapper">Wrapper object containing thread object</param>
        public void StartAccelerometerReads(IThreadWrapper wrapper)
        {
            // The flag turns repeated starts into a no-op. It is set before the thread starts, so
            // a second call made in between does not start another loop.
            if (!AccelerometerStarted)
            {
                AccelerometerStarted = true;
                // A background thread does not keep the process alive at exit while the loop is
                // still running.
                var thread = new Thread(wrapper.MethodToRun) { IsBackground = true };
                thread.Start();
            }
        }

        /// <summary>
        /// This method stops accelerometer read thread.
        /// </summary>
        public void StopAccelerometerReads()
        {
            // This only clears the flag. The loop ends after its current read and sleep, so one
            // more coordinates or error event can still arrive after this returns.
            AccelerometerStarted = false;
        }

        #endregion 

        /// <summary>
        /// Identifies the most recently entered read loop.
        /// </summary>
        private int runId;

        /// <summary>
        /// Start a test on separate thread.
        /// </summary>
        public void Start()
        {
            // Each pass reads and then waits 100 ms, so the period is about a tenth of a second
            // plus the time the read takes. A loop ends once a newer loop has been entered.
            int myRun = Interlocked.Increment(ref runId);
            while (AccelerometerStarted && myRun == Thread.VolatileRead(ref runId))
            {
                ReadAccelerometerCoordinates();
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Failure is managed by method.
        /// Method tries to read accelerometer coordinates. If error occurs, event is fired.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catches general exceptions, so that all exceptions can be traced and shown to the user.")]
        private void ReadAccelerometerCoordinates()
        {
            // Every failure goes through ReportError, which stops the loop, and no coordinates are
            // sent for that pass.
            AccelerometerCoordinates coords;
            try
            {
                coords = Execution.ReadGravityCoordinates();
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
                // Status failures from the execution arrive as InvalidOperationException. Their
                // message includes the status value, so it is kept.
                ReportError("Phone is not responding. " + e.Message);
                return;
            }
            catch (Exception e)
            {
                ReportError(e.Message);
                return;
            }
            SendStatusEvent(coords);
        }

        /// <summary>
        /// Reports the given error
        /// </summary>
        private void ReportError(string message)
        {
            //stop reading
            AccelerometerStarted = false; 
            //report error
            SendErrorOccured(message); 
        }

        /// <summary>
        /// Sends the error occured event.
        /// </summary>
        private void SendErrorOccured(string errorMessage)
        {
            // The handler is copied to a local, so an unsubscribe on another thread between the
            // null check and the call cannot cause a null reference.
            EventHandler<ChiAccelerometerErrorEventArgs> handler = ErrorOccurred;
            if (handler != null)
            {
                ChiAccelerometerErrorEventArgs accArgs =
                    new ChiAccelerometerErrorEventArgs(errorMessage);
                handler(this, accArgs);
            }
        }

        /// <summary>
        /// Sends the coordinates received event.
        /// </summary>
        /// <param name="coordinates">accelerometer coordinates.</param>
        private void SendStatusEvent(AccelerometerCoordinates coordinates)
        {
            EventHandler<ChiAccelerometerCoordinatesReceivedEventArgs> handler = 
                AccelerometerCoordinatesReceived;
            if (handler != null)
            {
                ChiAccelerometerCoordinatesReceivedEventArgs accArgs = 
                    new ChiAccelerometerCoordinatesReceivedEventArgs(coordinates);
                handler(this, accArgs);
            }
        }
    }

}
