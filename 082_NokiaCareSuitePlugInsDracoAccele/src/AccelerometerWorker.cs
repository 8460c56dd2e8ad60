using System;
using System.Threading;
using System.Diagnostics.CodeAnalysis;
using System.IO;

using Nokia.Draco.Connectivity.Messaging;

namespace Nokia.CareSuite.PlugIns.DracoAccelerometerTest
{
    /// <summary>
    /// Class for reading Accelerometer coordinates from device in controlled separate thread
    /// </summary>
    public class AccelerometerWorker : IThreadWrapper
    {
        /// <summary>
        /// Event for accelerometer coordinates arrival
        /// </summary>
        public event EventHandler<DracoAccelerometerCoordinatesReceivedEventArgs> AccelerometerCoordinatesReceived;

        /// <summary>
        /// Event for arrival of error occurance
        /// </summary>
        public event EventHandler<DracoAccelerometerErrorEventArgs> ErrorOccurred;

        /// <summary>
        /// Accelerometer test execution
        /// </summary>
        public IDracoAccelerometerTestExecution Execution { get; set; }

        /// <summary>
        /// Method for running accelerometer readings
        /// </summary>
        public ThreadStart MethodToRun { get; set; }

        /// <summary>
        /// Flag for controlling main accelerometer loop
        /// </summary>
        public bool AccelerometerStarted { get; set; }

        /// <summary>
        /// Incremented by each polling loop on entry; only the newest loop keeps reading
        /// </summary>
        private int runGeneration;

        /// <summary>
        /// Serializes device reads between polling loops
        /// </summary>
        private readonly object readLock = new object();

        /// <summary>
        /// Starting the accelerometer reads.
        /// Within separate thread.
        /// </summary>
        /// <param name="wrapper">Thread wrapper that contains the method for running in separate thread</param>
        public void StartAccelerometerReads(IThreadWrapper wrapper)
        {
            // A second call while reads are running does nothing, so at most one polling thread is
            // started per run.
            if (!AccelerometerStarted)
            {
                // Set before the thread starts so the loop in Start sees true on its first check.
                AccelerometerStarted = true;
                // The thread runs the wrapper's MethodToRun, not this worker's Start directly; the
                // caller must set MethodToRun first or the Thread constructor gets null.
                var thread = new Thread(wrapper.MethodToRun)
                {
                    IsBackground = true
                };

                // Background thread, so an unfinished polling loop does not keep the process alive
                // on exit.
                thread.Start();
            }
        }

        /// <summary>
        /// Stops accelerometer readings
        /// </summary>
        public void StopAccelerometerReads()
        {
            // Only clears the flag; the polling thread finishes its current read and sleep before
            // it sees it, so one more event can still arrive.
            AccelerometerStarted = false;
        }

        /// <summary>
        /// Reads accelerometer data in a loop.
        /// Runs while (AccelerometerStarted==true), currently 100 ms between reads.
        /// </summary>
        public void Start()
        {
            // Each pass is one read plus a 100 ms pause, so a run makes at most about ten reads
            // per second; a read can block up to the execution's timeout.
            var generation = Interlocked.Increment(ref runGeneration);
            while (true)
            {
                lock (readLock)
                {
                    if (!AccelerometerStarted || generation != runGeneration)
                    {
                        break;
                    }

                    ReadAccelerometerCoordinates();
                }

                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Reads accelerometer data from device.
        /// </summary>
        [SuppressMessage("Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Catches general exceptions, so that all exceptions can be traced and shown to the user.")]
        private void ReadAccelerometerCoordinates()
        {
            // Events are raised on the polling thread, not the UI thread; listeners that touch
            // controls must marshal themselves.
            AccelerometerCoordinates coordinates;
            try
            {
                // Any failure stops the loop through ReportError, so one bad reply ends the run
                // instead of retrying.
                coordinates = Execution.ReadGravityCoordinates();
            }
            catch (TimeoutException)
            {
                // TimeoutException comes from the five second wait in the execution and means no
                // reply at all.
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
                // Catch order matters: the specific handlers must stay above Exception or they
                // never run.
                ReportError("Phone is not responding. " + e.Message);

                return;
            }
            catch (Exception e)
            {
                ReportError(e.Message);

                return;
            }

            // Reached only after a successful read, so listeners never get a null coordinates
            // object from here.
            SendStatusEvent(coordinates);
        }

        /// <summary>
        /// Breaks the loop and reports the error to the UI.
        /// </summary>
        /// <param name="message">Error message to report</param>
        private void ReportError(string message)
        {
            // The flag is cleared before listeners are told, so a handler that restarts reads can
            // start a new thread.
            AccelerometerStarted = false;
            SendErrorOccured(message);
        }

        /// <summary>
        /// Sends error message to listeners
        /// </summary>
        /// <param name="errorMessage">Error message to send</param>
        private void SendErrorOccured(string errorMessage)
        {
            // Copied to a local so a listener unsubscribing on another thread cannot null it
            // between the check and the call.
            var handler = ErrorOccurred;
            if (handler != null)
            {
                var eventArgs = new DracoAccelerometerErrorEventArgs(errorMessage);
                handler(this, eventArgs);
            }
        }

        /// <summary>
        /// Sends accelerometer coordinates event to listeners
        /// </summary>
        /// <param name="coordinates">Data to send</param>
        private void SendStatusEvent(AccelerometerCoordinates coordinates)
        {
            // Same local copy as for the error event, for the same reason.
            var handler = AccelerometerCoordinatesReceived;
            if (handler != null)
            {
                var eventArgs = new DracoAccelerometerCoordinatesReceivedEventArgs(coordinates);
                handler(this, eventArgs);
            }
        }
    }
}
