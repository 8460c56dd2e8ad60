/*
 * Reads the barometer's compensated pressure through a sensor interface created from the test
 * connection. The constructor creates and initializes that sensor object.
 * ReadBarometerCompensatedPressure sends its read through ReadFromDevice, which tries once,
 * reinitializes the sensors and tries a second time. TrySendCommand turns a fixed set of exception
 * types into a false result. Release frees the sensor object and clears the field, so calling it a
 * second time does nothing.
 */
using System;
using Nokia.Chi.Connectivity;
using Nokia.Chi.Product.Sensors;
using Nokia.CareSuite.PlugIns.ChiBarometerTest.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Fuse;
using System.IO;

namespace Nokia.CareSuite.PlugIns.ChiBarometerTest
{
    public class Barometer
    {
        private IChiSensors chiSensors;

        [CLSCompliant(false)]
        public Barometer(IChiTest chi)
        {
            // If the factory returns null, the constructor throws, so a constructed Barometer
            // always starts with initialized sensors.
            chiSensors = ChiSensors.CreateInstance(chi.GetConnection());
            if (chiSensors == null)
            {
                throw new InvalidOperationException(Resources.ChiSensorsInitializationFailed);
            }

            chiSensors.Initialize();
        }
        public void Release()
        {
            if (chiSensors != null)
            {
                chiSensors.Release();
                chiSensors = null;
            }
        }
        /// <summary>
        /// Returns 0 when both attempts fail, because the InvalidOperationException from
        /// ReadFromDevice is swallowed here; callers see the same 0 for a failed read and a genuine
        /// zero reading.
        /// </summary>
        public Int32 ReadBarometerCompensatedPressure()
        {
            Int32 pressureValue = 0;
            try
            {
                BarometerValue barometerValue = ReadFromDevice(() =>
                {
                    return chiSensors.BarometerValueRead();
                }, Resources.OperationFailure);

                pressureValue = (Int32)barometerValue.CompensatedPressure;
            }
            catch (InvalidOperationException)
            {
            }
            return pressureValue;
        }

        /// <summary>
        /// On success, returns true with the command's value. For the six caught exception types,
        /// returns false with methodResult left at default(T). Any other exception type propagates
        /// to the caller.
        /// </summary>
        private static bool TrySendCommand<T>(Func<T> method, out T methodResult)
        {
            methodResult = default(T);
            try
            {
                methodResult = method();
            }
            catch (ChiDeviceAuthenticationException)
            {
                return false;
            }
            catch (MessagingException)
            {
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
            catch (NullReferenceException)
            {
                return false;
            }
            catch (TimeoutException)
            {
                return false;
            }
            catch (InvalidDataException)
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// A single failure is retried after chiSensors.Initialize(); only a second consecutive
        /// failure throws, with failMessage as the exception text.
        /// </summary>
        private T ReadFromDevice<T>(Func<T> command, string failMessage)
        {
            T result;
            if (TrySendCommand(command, out result))
            {
                return result;
            }

            chiSensors.Initialize();

            if (!TrySendCommand(command, out result))
            {
                throw new InvalidOperationException(failMessage);
            }

            return result;
        }
    }
}
