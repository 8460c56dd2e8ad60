using System;
using System.Threading;

using Nokia.Chi.Connectivity;
using Nokia.Chi.Product.Sensors;
using Nokia.CareSuite.PlugIns.FornaxCommons;

namespace Nokia.CareSuite.PlugIns.QuattroProximitySensorCalibration
{
    /// <summary>
    /// Class that handles longrunning calibration tasks.
    /// </summary>
    public class QuattroProximitySensorCalibrationWorker
    {
        /// <summary>
        /// Object that's calibration method will be called. All needed parameters are included in executions fields.
        /// </summary>
        public QuattroProximitySensorCalibrationExecution Execution { get; set; }

        /// <summary>
        /// Method that will be executed in new thread when Start method is called.
        /// </summary>
        public ThreadStart MethodToRun { get; set; }

        /// <summary>
        /// Raised when crosstalk has been measured.
        /// </summary>
        public event EventHandler<QuattroProximityMeasurementEventArgs> MeasurementFinished;

        /// <summary>
        /// Raised when there is error that should be shown to user.
        /// </summary>
        public event EventHandler<QuattroProximityCalibrationErrorEventArgs> ErrorOccurred;

        /// <summary>
        /// Raised when remote module calibration is done.
        /// </summary>
        public event EventHandler<QuattroProximityCalibrationEventArgs> CalibrationFinished;

        /// <summary>
        /// Starts the background thread to calibrate.
        /// </summary>
        public void Start()
        {
            // A background thread does not keep the process alive on exit, so an unfinished device
            // call is abandoned when the application closes. MethodToRun must be set before Start;
            // the Thread constructor rejects a null delegate. A new thread is created on every
            // call, so nothing here stops two runs from overlapping.
            var thread = new Thread(this.MethodToRun) { IsBackground = true };
            thread.Start();
        }

        /// <summary>
        /// Performs remote module calibration.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catches general exceptions, so that all exceptions can be traced and shown to the user.")]
        public void Calibrate()
        {
            // Runs on the worker thread, so CalibrationFinished and ErrorOccurred are raised on
            // that thread too, and handlers must marshal to the UI themselves. Every exception
            // ends up as an ErrorOccurred event and none leaves the thread. This includes a null
            // Execution and exceptions thrown by CalibrationFinished handlers, since both happen
            // inside the try.
            try
            {
                var result = Execution.Calibrate();
                // Results are converted to strings here, so subscribers only receive display text.
                SendCalibrationFinished(ParseCalibrationData(result));
            }
            catch (TimeoutException)
            {
                this.HandleErrorOccurred("Cannot do calibration. Check the connection and try again.");
            }
            catch (System.IO.InvalidDataException)
            {
                this.HandleErrorOccurred("Cannot do calibration. Check the connection and try again.");
            }
            catch (InvalidOperationException ex)
            {
                // The exception message is shown to the user as it is, without a prefix.
                this.HandleErrorOccurred(ex.Message);
            }
            catch (ChiDeviceException ex)
            {
                this.HandleErrorOccurred("Invalid response from device! " + ex.Message);
            }
            catch (ChiDeviceAuthenticationException ex)
            {
                // Authentication failures get their text from MessageLibrary instead of the
                // exception message.
                this.HandleErrorOccurred(MessageLibrary.ErrorMessage(ex));
            }
            catch (Exception)
            {
                // Any other failure is reported with the same connection hint as timeouts, and the
                // exception details are discarded.
                this.HandleErrorOccurred("Cannot do calibration. Check the connection and try again.");
            }
        }

        /// <summary>
        /// Performs crosstalk measurement.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catches general exceptions, so that all exceptions can be traced and shown to the user.")]
        public void Measure()
        {
            // Same error mapping as Calibrate, with measurement wording. The events are also
            // raised on the worker thread.
            try
            {
                var result = Execution.Measure();
                // Only the crosstalk value's string form is passed on.
                SendMeasurementFinished(result.ToString());
            }
            catch (TimeoutException)
            {
                this.HandleErrorOccurred("Cannot do measurement. Check the connection and try again.");
            }
            catch (System.IO.InvalidDataException)
            {
                this.HandleErrorOccurred("Cannot do measurement. Check the connection and try again.");
            }
            catch (InvalidOperationException ex)
            {
                this.HandleErrorOccurred(ex.Message);
            }
            catch (ChiDeviceException ex)
            {
                this.HandleErrorOccurred("Invalid response from device! " + ex.Message);
            }
            catch (ChiDeviceAuthenticationException ex)
            {
                this.HandleErrorOccurred(MessageLibrary.ErrorMessage(ex));
            }
            catch (Exception)
            {
                this.HandleErrorOccurred("Cannot do measurement. Check the connection and try again.");
            }
        }

        /// <summary>
        /// Parses calibration data.
        /// </summary>
        /// <param name="calibrationData">Calibration data.</param>
        /// <returns>Calibration data in proximity sensor calibration results object.</returns>
        private ProximitySensorCalibrationResults ParseCalibrationData(ProximityCrosstalkCalibrationResult calibrationData)
        {
            ProximitySensorCalibrationResults results = new ProximitySensorCalibrationResults()
            {
                NearToFar = calibrationData.NearToFar.ToString(),
                FarToNear = calibrationData.FarToNear.ToString(),
                Crosstalk = calibrationData.Crosstalk.ToString()
            };

            return results;
        }

        /// <summary>
        /// Sends MeasurementFinished event.
        /// </summary>
        /// <param name="crosstalk">Measured crosstalk.</param>
        private void SendMeasurementFinished(string crosstalk)
        {
            // Copying the delegate to a local first means a subscriber removed between the null
            // check and the call cannot cause a NullReferenceException.
            EventHandler<QuattroProximityMeasurementEventArgs> handler = this.MeasurementFinished;
            if (handler != null)
            {
                handler(this, new QuattroProximityMeasurementEventArgs(crosstalk));
            }
        }

        /// <summary>
        /// Sends ErrorOccurred event.
        /// </summary>
        /// <param name="errorMessage">Error message.</param>
        private void HandleErrorOccurred(string errorMessage)
        {
            EventHandler<QuattroProximityCalibrationErrorEventArgs> handler = this.ErrorOccurred;
            if (handler != null)
            {
                handler(this, new QuattroProximityCalibrationErrorEventArgs(errorMessage));
            }
        }

        /// <summary>
        /// Sends CalibrationFinished event.
        /// </summary>
        /// <param name="results">Calibration results.</param>
        private void SendCalibrationFinished(ProximitySensorCalibrationResults results)
        {
            EventHandler<QuattroProximityCalibrationEventArgs> handler = this.CalibrationFinished;
            if (handler != null)
            {
                handler(this, new QuattroProximityCalibrationEventArgs(results));
            }
        }
    }
}
