using System;
using FuseLib;
using Nokia.Chi.Connectivity;
using Nokia.Chi.Connectivity.FuseAdaptation;
using Nokia.Chi.Product.Sensors;
using Nokia.Fuse;

namespace Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorCalibration
{
    /// <summary>
    /// Calibration against a reference device: the reference device's ambient light reading is
    /// taken as the true light level, the target phone's reading under the same light gives the
    /// coefficient that turns the target's readings into the reference's.
    /// </summary>
    internal partial class AmbientLightSensorCalibration
    {
        /// <summary>
        /// Fixed point scale of the calibration coefficient (12345 is 1.2345).
        /// </summary>
        private const long CoefficientScale = 10000;

        /// <summary>
        /// Calibrates the target phone's ambient light sensor against the reference device on the
        /// given communication connection.
        /// </summary>
        /// <param name="referenceConnection">The reference device's communication connection.</param>
        /// <returns>The reference value, the target's calibrated value and the coefficient.</returns>
        /// <exception cref="InvalidOperationException">A sensor reading fails or is zero.</exception>
        public CalibrationResult Calibrate(Connection referenceConnection)
        {
            IChiFuseConnection reference = ChiFuseConnection.CreateInstance(referenceConnection.Translate<DtlConnection>());
            reference.SetFuseLoader(new FuseLoaderClass());
            reference.Initialize();
            try
            {
                long referenceValue = ReadAls((IChiConnection)reference);
                long targetValue = ReadAls(this.targetChiTest.GetConnection());
                if (targetValue == 0)
                {
                    throw new InvalidOperationException("The target phone's ambient light sensor reads zero.");
                }

                long coefficient = referenceValue * CoefficientScale / targetValue;
                return new CalibrationResult
                {
                    ReferenceValue = referenceValue,
                    CalibratedValue = targetValue * coefficient / CoefficientScale,
                    CalibrationCoefficient = coefficient,
                };
            }
            finally
            {
                reference.Release();
            }
        }

        private static long ReadAls(IChiConnection connection)
        {
            IChiSensors sensors = ChiSensors.CreateInstance(connection);
            sensors.Initialize();
            try
            {
                AlsValue value = sensors.AlsValueRead();
                if (value.ValueReadStatus != 0)
                {
                    throw new InvalidOperationException("Ambient light sensor read failed: status " + value.ValueReadStatus);
                }

                return value.SensorValue;
            }
            finally
            {
                sensors.Release();
            }
        }
    }
}
