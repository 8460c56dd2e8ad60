/*
 * Runs the device-side part of proximity sensor calibration and measurement over the Braretix ISI
 * service, blocking until done. Each call opens its own connection from the injected IBraretixIsi,
 * builds and initializes a sensors object on it, talks to the proximity sensor, and in finally
 * releases the sensors object and then disposes the connection, so nothing is kept between calls.
 * Every failure leaves as an InvalidOperationException, whose message the model forwards through
 * its ErrorOccurred event.
 */
using System;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Braretix.Product.Sensors;

namespace Nokia.CareSuite.PlugIns.BraretixProximitySensorCalibration
{
    /// <summary>
    /// In charge of executing proximity sensor calibration using Braretix ISI service.
    /// </summary>
    public class BraretixProximitySensorCalibrationExecution
    {
        /// <summary>
        /// Sensor type id passed to each write and read in this class.
        /// </summary>
        private const byte SensorTypeProximity = 2;

        /// <summary>
        /// Return code of SensorDataWrite taken as success; any other value makes Calibrate fail.
        /// </summary>
        private const int WriteOk = 0;

        private IBraretixIsi targetBraretixIsi;

        /// <summary>
        /// Initializes a new instance of <see cref="BraretixProximitySensorCalibrationExecution"/> class.
        /// </summary>
        /// <param name="targetBraretixIsi">TargetBraretixIsi instance.</param>
        public BraretixProximitySensorCalibrationExecution(IBraretixIsi targetBraretixIsi)
        {
            // Checked here so a missing service fails at construction rather than later inside
            // Calibrate or Measure.
            if (targetBraretixIsi == null)
            {
                throw new ArgumentNullException("targetBraretixIsi");
            }

            this.targetBraretixIsi = targetBraretixIsi;
        }

        /// <summary>
        /// Executes proximity sensor calibration.
        /// This function is time consuming and thus should not be called from the UI thread.
        /// </summary>
        /// <returns>Calibrated value.</returns>
        public int Calibrate(int referenceValue)
        {
            // Declared outside the try so finally can release whatever was created before a
            // failure; a null means that step never ran.
            IBraretixSensors targetBraretixSensors = null;
            ConnectivityProvider connectivity = null;

            try
            {
                connectivity = this.targetBraretixIsi.GetIsiConnectivity();
                targetBraretixSensors = BraretixSensors.CreateInstance(connectivity.Connection);
                targetBraretixSensors.Initialize();

                // Writes the reference to the sensor, then reads the sensor back; the read result
                // is what Calibrate returns. The cast to uint keeps the bits, so a negative
                // reference such as -1 is sent as 4294967295.
                if (targetBraretixSensors.SensorDataWrite(SensorTypeProximity, (uint)referenceValue) != WriteOk)
                {
                    throw new InvalidOperationException("Couldn't write data to target device.");
                }

                int proximityValue = targetBraretixSensors.SensorDataRead(SensorTypeProximity);

                // -1 is treated as a failed read; any other value, zero included, is returned as
                // is.
                if (proximityValue == -1)
                {
                    throw new InvalidOperationException(
                        string.Format("Proximity value read from reference device is improper: {0}", proximityValue));
                }

                return proximityValue;
            }
            catch (Exception ex)
            {
                // This catch also receives the exceptions thrown just above, so their text ends up
                // after the generic prefix and a newline. Only an InvalidOperationException whose
                // message contains "Not initialized" is replaced by the connection-could-not-open
                // resource text, and its own message is dropped.
                if (ex is InvalidOperationException && ex.Message.Contains("Not initialized"))
                {
                    throw new InvalidOperationException(Properties.Resources.ConnectionCouldNotOpen);
                }
                else
                {
                    throw new InvalidOperationException(
                        "Couldn't calibrate proximity sensor on device." + Environment.NewLine + ex.Message);
                }
            }
            finally
            {
                // The sensors object is released before the connection it was created on is
                // disposed.
                if (targetBraretixSensors != null)
                {
                    targetBraretixSensors.Release();
                }

                if (connectivity != null)
                {
                    connectivity.Dispose();
                }
            }
        }

        /// <summary>
        /// Executes proximity sensor measurement.
        /// This function is time consuming and thus should not be called from the UI thread.
        /// </summary>
        /// <returns>Measured value.</returns>
        public int Measure()
        {
            IBraretixSensors targetBraretixSensors = null;
            ConnectivityProvider connectivity = null;

            try
            {
                connectivity = this.targetBraretixIsi.GetIsiConnectivity();
                targetBraretixSensors = BraretixSensors.CreateInstance(connectivity.Connection);
                targetBraretixSensors.Initialize();

                // Unlike Calibrate, this only reads; nothing is written to the sensor.
                int proximityValue = targetBraretixSensors.SensorDataRead(SensorTypeProximity);

                if (proximityValue == -1)
                {
                    throw new InvalidOperationException(
                        string.Format("Proximity value read is improper: {0}", proximityValue));
                }

                return proximityValue;
            }
            catch (Exception ex)
            {
                if (ex is InvalidOperationException && ex.Message.Contains("Not initialized"))
                {
                    throw new InvalidOperationException(Properties.Resources.ConnectionCouldNotOpen);
                }
                else
                {
                    throw new InvalidOperationException(
                        "Couldn't read proximity sensor value from device." + Environment.NewLine + ex.Message);
                }
            }
            finally
            {
                if (targetBraretixSensors != null)
                {
                    targetBraretixSensors.Release();
                }

                if (connectivity != null)
                {
                    connectivity.Dispose();
                }
            }
        }
    }
}
