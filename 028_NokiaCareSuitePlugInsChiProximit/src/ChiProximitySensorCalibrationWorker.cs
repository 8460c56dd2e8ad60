/*
 * Runs one proximity operation on a background thread and turns its outcome into events. The
 * creator sets Execution and MethodToRun, pointing MethodToRun at this worker's Calibrate or
 * Measure, then calls Start. The chosen method calls the execution, parses the bytes with
 * ChiProximitySensorCalibrationResultParser and raises CalibrationFinished or MeasurementFinished.
 * Exceptions are caught and raised as ErrorOccured with a message text instead. All events are
 * raised on the worker thread.
 */
namespace Nokia.CareSuite.PlugIns.ChiProximitySensorCalibration
{
    using System;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Threading;
    using global::Nokia.Chi.Connectivity;
    using global::Nokia.CareSuite.PlugIns.FornaxCommons;

    /// <summary>
    /// Worker class
    /// </summary>
    public class ChiProximitySensorCalibrationWorker
    {
        /// <summary>
        /// Occurs when an error occurs.
        /// </summary>
        public event EventHandler<ChiProximityCalibrationErrorEventArgs> ErrorOccured;

        /// <summary>
        /// Occurs when sensor calibration finishes.
        /// </summary>
        public event EventHandler<ChiProximityCalibrationEventArgs> CalibrationFinished;

        /// <summary>
        /// Occurs when crosstalk measurement finishes.
        /// </summary>
        public event EventHandler<ChiProximityMeasurementEventArgs> MeasurementFinished;

        /// <summary>
        /// Gets or sets the execution.
        /// </summary>
        /// <value>The execution.</value>
        public ChiProximitySensorCalibrationExecution Execution { get; set; }

        /// <summary>
        /// Gets or sets the method to run.
        /// </summary>
        /// <value>The method to run.</value>
        public ThreadStart MethodToRun { get; set; }

        /// <summary>
        /// Start the execution.
        /// </summary>
        public void Start()
        {
            // new Thread throws ArgumentNullException if MethodToRun is still null. Execution is
            // not checked here; a null Execution fails inside the thread and reaches the general
            // catch.
            Thread workerThread = new Thread(this.MethodToRun);
            // A background thread does not keep the process alive, so an operation still waiting
            // on the execution's timeouts ends when the application exits.
            workerThread.IsBackground = true;
            workerThread.Start();
        }

        /// <summary>
        /// Executes the calibration.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catches general exceptions, so that all exceptions can be traced and shown to the user.")]
        public void Calibrate()
        {
            // Exceptions from the execution, from the parser and from a finished-event subscriber
            // all land in the catches below. An exception thrown by a CalibrationFinished
            // subscriber is therefore reported as an error as well.
            try
            {
                ReadOnlyCollection<byte> response = this.Execution.Calibrate();

                ProximitySensorCalibrationResults results = ChiProximitySensorCalibrationResultParser.ParseCalibrationData(response);
                this.SendCalibrationFinished(results);
            }
            catch (TimeoutException)
            {
                // Timeouts and invalid data get a fixed connection hint instead of the exception
                // text.
                this.HandleErrorOccured("Cannot do calibration. Check the connection and try again.");
            }
            catch (InvalidDataException)
            {
                this.HandleErrorOccured("Cannot do calibration. Check the connection and try again.");
            }
            catch (InvalidOperationException exception)
            {
                // Carries ThrowError's "Operation failed: " text with the status name. Other
                // InvalidOperationException subtypes, such as ObjectDisposedException, also land
                // here and show their own message.
                this.HandleErrorOccured(exception.Message);
            }
            catch (ChiProximitySensorParsingException exception)
            {
                this.HandleErrorOccured(exception.Message);
            }
            catch (ChiDeviceAuthenticationException exception)
            {
                // Authentication failures are turned into text by MessageLibrary rather than shown
                // as the raw exception message.
                this.HandleErrorOccured(MessageLibrary.ErrorMessage(exception));
            }
            catch (Exception)
            {
                // This clause must stay last, because catch clauses are matched in order and C#
                // rejects a specific catch after a general one. It covers cases such as the
                // InvalidCastException from a response of the wrong type.
                this.HandleErrorOccured("Cannot do calibration. Check the connection and try again.");
            }
        }

        /// <summary>
        /// Executes the measurement.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catches general exceptions, so that all exceptions can be traced and shown to the user.")]
        public void Measure()
        {
            try
            {
                // Same flow as Calibrate, except the parser reduces the bytes to one crosstalk
                // string and the fixed messages say measurement.
                ReadOnlyCollection<byte> response = this.Execution.Measure();

                string crosstalk = ChiProximitySensorCalibrationResultParser.ParseMeasurementData(response);
                this.SendMeasurementFinished(crosstalk);
            }
            catch (TimeoutException)
            {
                this.HandleErrorOccured("Cannot do measurement. Check the connection and try again.");
            }
            catch (InvalidDataException)
            {
                this.HandleErrorOccured("Cannot do measurement. Check the connection and try again.");
            }
            catch (InvalidOperationException exception)
            {
                this.HandleErrorOccured(exception.Message);
            }
            catch (ChiProximitySensorParsingException exception)
            {
                this.HandleErrorOccured(exception.Message);
            }
            catch (ChiDeviceAuthenticationException exception)
            {
                this.HandleErrorOccured(MessageLibrary.ErrorMessage(exception));
            }
            catch (Exception)
            {
                this.HandleErrorOccured("Cannot do measurement. Check the connection and try again.");
            }
        }

        private void SendMeasurementFinished(string crosstalk)
        {
            // With no subscriber the result is dropped without notice, and the same holds for
            // errors and calibration results.
            EventHandler<ChiProximityMeasurementEventArgs> handler = this.MeasurementFinished;
            if (handler != null)
            {
                handler(this, new ChiProximityMeasurementEventArgs(crosstalk));
            }
        }

        private void HandleErrorOccured(string errorMessage)
        {
            EventHandler<ChiProximityCalibrationErrorEventArgs> handler = this.ErrorOccured;
            if (handler != null)
            {
                handler(this, new ChiProximityCalibrationErrorEventArgs(errorMessage));
            }
        }

        private void SendCalibrationFinished(ProximitySensorCalibrationResults results)
        {
            EventHandler<ChiProximityCalibrationEventArgs> handler = this.CalibrationFinished;
            if (handler != null)
            {
                handler(this, new ChiProximityCalibrationEventArgs(results));
            }
        }
    }
}
