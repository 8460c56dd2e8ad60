/*
 * Calibrates a target phone's ambient light sensor against a reference device. It opens a separate
 * connection to the reference device, reads one lux value and rejects any value that is not
 * positive. It then writes that value to the same sensor on the target phone through the target's
 * own connectivity, and reads the sensor back. Each phase has its own try/catch/finally: failures
 * are rethrown as InvalidOperationException, and whatever was created so far is freed before the
 * next phase starts. Release must come only after the last Calibrate call, because it clears the
 * target reference that the second phase uses.
 */
using System;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Braretix;
using Nokia.Braretix.Connectivity;
using Nokia.Braretix.Connectivity.MerakAdaptation;
using Nokia.Braretix.Product.Sensors;

namespace Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorCalibration
{
    /// <summary>
    /// Object to calibrate ambient light sensor.
    /// </summary>
    internal class AmbientLightSensorCalibration
    {
        /// <summary>
        /// The same sensor id is used to read the reference device, write the target and read the
        /// target back, so all three operations address one sensor.
        /// </summary>
        private const byte AmbientLightSensorId = 1;

        private IBraretixIsi targetBraretixIsi;

        /// <summary>
        /// Create a new instance of AmbientLightSensorCalibration.
        /// </summary>
        /// <param name="targetPhoneBraretix"> Reference to the phone whom to calibrate.</param>
        public AmbientLightSensorCalibration(IBraretixIsi targetPhoneBraretix)
        {
            if (targetPhoneBraretix == null)
            {
                throw new ArgumentNullException("targetPhoneBraretix");
            }
            this.targetBraretixIsi = targetPhoneBraretix;
            // The id is copied once here, so ConnectionId still answers after Release has cleared
            // the target reference.
            this.ConnectionId = this.targetBraretixIsi.ConnectionId;
        }

        /// <summary>
        /// Gets the connection identifer.
        /// </summary>
        /// <value><see cref="string" /> representing connection identifier.</value>
        public string ConnectionId { get; private set; }

        /// <summary>
        /// Release the reference to the IBraretixIsi object.
        /// </summary>
        public void Release()
        {
            // Only the target reference is cleared; ConnectionId keeps its value.
            this.targetBraretixIsi = null;
        }

        /// <summary>
        /// Calibrate ambient light sensor.
        /// </summary>
        /// <param name="referenceDevicePath">The reference device what will be used for calibration.</param>
        /// <returns>A CalibrationResult object containing ambient light sensor values. Values returned in Lux.</returns>
        public CalibrationResult Calibrate(string referenceDevicePath)
        {
            // This is set only inside the first try, and that try's catch always throws, so the
            // second phase is reached only with a positive reading.
            int luxValue;

            // Both start as null so the finally block releases only what was actually created
            // before a failure.
            IBraretixMerakConnection referenceConnection = null;
            IBraretixSensors referenceSensors = null;

            try
            {
                referenceConnection = BraretixMerakConnection.CreateInstance(referenceDevicePath);
                referenceConnection.Initialize();

                referenceSensors = BraretixSensors.CreateInstance(referenceConnection);
                referenceSensors.Initialize();
                luxValue = referenceSensors.SensorDataRead(AmbientLightSensorId);
                // Rejecting zero and negatives keeps the later uint cast exact; 250 stays 250,
                // while -5 would have turned into 4294967291.
                if (luxValue <= 0)
                {
                    throw new InvalidOperationException(string.Format("Ambient light sensor value read from reference device is improper: {0}", luxValue));
                }
            }
            catch (Exception ex)
            {
                // Any failure whose message contains "Not initialized" becomes the localized
                // reference-connection message. Every other exception, including the one thrown
                // just above, is wrapped with its message appended after a newline.
                if (ex is InvalidOperationException && ex.Message.Contains("Not initialized"))
                {
                    throw new InvalidOperationException(Properties.Resources.ConnectionCouldNotOpenReference);
                }

                throw new InvalidOperationException("Couldn't read ambient light sensor value from reference device." + Environment.NewLine + ex.Message);
            }
            finally
            {
                // The sensors are released before the connection they were created on, which is
                // the reverse of creation order.
                if (referenceSensors != null)
                {
                    referenceSensors.Release();
                }

                if (referenceConnection != null)
                {
                    try
                    {
                        referenceConnection.Release();
                    }
                    catch (InvalidOperationException)
                    {
                        // An exception thrown here, inside finally, replaces any exception already
                        // leaving the catch block.
                        throw new InvalidOperationException(Properties.Resources.ConnectionCouldNotOpenReference);
                    }
                }
            }

            IBraretixSensors phoneSensors = null;
            ConnectivityProvider connectivity = null;

            try
            {
                // The second phase talks to the target through its own ISI connectivity, and that
                // connectivity is disposed rather than released in the finally block.
                connectivity = this.targetBraretixIsi.GetIsiConnectivity();
                phoneSensors = BraretixSensors.CreateInstance(connectivity.Connection);
                phoneSensors.Initialize();

                // Any nonzero return code from the write counts as failure, and the sensor is then
                // not read back.
                if (phoneSensors.SensorDataWrite(AmbientLightSensorId, (uint)luxValue) != 0)
                {
                    throw new InvalidOperationException("Couldn't write data to target device.");
                }

                // The value read back is paired with the reference value as is; no comparison
                // between the two is made here.
                int calibrated = phoneSensors.SensorDataRead(AmbientLightSensorId);
                return new CalibrationResult { ReferenceValue = luxValue, CalibratedValue = calibrated };
            }
            catch (Exception ex)
            {
                // This uses the same text match as the reference phase but maps to the
                // target-connection message.
                if (ex is InvalidOperationException && ex.Message.Contains("Not initialized"))
                {
                    throw new InvalidOperationException(Properties.Resources.ConnectionCouldNotOpen);
                }

                throw new InvalidOperationException("Couldn't calibrate ambient light sensor on target device." + Environment.NewLine + ex.Message);
            }
            finally
            {
                if (phoneSensors != null)
                {
                    phoneSensors.Release();
                }

                if (connectivity != null)
                {
                    try
                    {
                        // This finally block also runs after the return statement. If Dispose
                        // throws here, the exception replaces the result that was about to be
                        // returned.
                        connectivity.Dispose();
                    }
                    catch (InvalidOperationException)
                    {
                        throw new InvalidOperationException(Properties.Resources.ConnectionCouldNotOpen);
                    }
                }
            }
        }
    }
}
