/*
 * Polls the accelerometer on a background thread about every 100 ms and raises an event with each
 * reading or with an error message. StartAccelerometerReads sets AccelerometerStarted and starts a
 * thread on the wrapper's MethodToRun, which the model sets to Start, and Start loops while that
 * flag stays true. StopAccelerometerReads and any failed read clear the flag, so the loop ends at
 * its next check. Both events are raised on the polling thread.
 */
namespace Nokia.CareSuite.PlugIns.QuattroAccelerometerTest {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Threading;
    using Nokia.Chi.Connectivity;

    public class AccelerometerWorker : IThreadWrapper {
        public event EventHandler<QuattroAccelerometerCoordinatesReceivedEventArgs> AccelerometerCoordinatesReceived;
        public event EventHandler<QuattroAccelerometerErrorEventArgs> ErrorOccurred;

        public IQuattroAccelerometerTestExecution Execution { get; set; }
        public ThreadStart MethodToRun { get; set; }
        /// <summary>
        /// Serves both as the loop's run flag and as the guard against a second thread; it stays
        /// true until a stop or a failed read.
        /// </summary>
        public bool AccelerometerStarted { get; set; }

        private int runId;

        /// <summary>
        /// Starts nothing while the flag is set. The new thread runs the wrapper's delegate, so
        /// MethodToRun must be assigned before this call.
        /// </summary>
        public void StartAccelerometerReads(IThreadWrapper wrapper) {
            if (AccelerometerStarted == false) {
                AccelerometerStarted = true;
                Thread operationThread = new Thread(wrapper.MethodToRun);
                // Marked as a background thread, so a running loop does not keep the process alive
                // on exit.
                operationThread.IsBackground = true;
                operationThread.Start();
            }
        }

        public void StopAccelerometerReads() {
            AccelerometerStarted = false;
        }

        public void Start() {
            // A loop ends once a newer loop has been entered.
            int myRun = Interlocked.Increment(ref runId);
            while (AccelerometerStarted == true && myRun == Thread.VolatileRead(ref runId)) {
                ReadAccelerometerCoordinates();
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Each kind of read failure becomes a message and ends polling through ReportError; only a
        /// successful read raises the coordinates event.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catches general exceptions, so that all exceptions can be traced and shown to the user.")]
        private void ReadAccelerometerCoordinates() {
            AccelerometerCoordinates coordinates;
            try {
                coordinates = Execution.ReadGravityCoordinates();
            } catch (ChiDeviceException chiException) {
                ReportError(chiException.Message);
                return;
            } catch (ChiDeviceAuthenticationException) {
                ReportError("Phone requires authentication.");
                return;
            } catch (TimeoutException) {
                ReportError("Phone is not responding. Check the connection and try again.");
                return;
            } catch (InvalidDataException) {
                ReportError("Phone is not responding. Feature is not supported or message is not recognized by the device.");
                return;
            } catch (InvalidOperationException invalidOperationException) {
                ReportError("Phone is not responding. " + invalidOperationException.Message);
                return;
            } catch (Exception exception) {
                ReportError(exception.Message);
                return;
            }

            SendStatusEvent(coordinates);
        }

        private void ReportError(string message) {
            AccelerometerStarted = false;
            SendErrorOccured(message);
        }

        private void SendErrorOccured(string errorMessage) {
            // The handler is copied to a local so that a handler removed on another thread between
            // the check and the call cannot leave a null delegate to invoke.
            var handler = ErrorOccurred;
            if (handler != null) {
                var args = new QuattroAccelerometerErrorEventArgs(errorMessage);
                handler(this, args);
            }
        }

        private void SendStatusEvent(AccelerometerCoordinates coordinates) {
            var handler = AccelerometerCoordinatesReceived;
            if (handler != null) {
                var args = new QuattroAccelerometerCoordinatesReceivedEventArgs(coordinates);
                handler(this, args);
            }
        }
    }
}
