/*
 * Stand-in for the Chi sensors test library (Nokia.Chi.Product.Sensors, which sends the sensor
 * test server messages to the phone): the readings and calibrations answer from the simulated
 * phone (STANDIN_PHONE, chi.* keys in stubs/README.md) through FuseLib.ChiPhone; the ambient light
 * reading on a reference phone's connection answers from the reference phone (STANDIN_REFERENCE_PHONE).
 */
using System;
using System.Collections.Generic;
using FuseLib;
using Nokia.Chi.Connectivity;

namespace Nokia.Chi.Product.Sensors
{
    /// <summary>
    /// Sensor tests of a Chi product.
    /// </summary>
    public interface IChiSensors : IInitializable, IReleasable
    {
        BarometerValue BarometerValueRead();

        AccelerometerValue AccelerometerValueRead();

        AlsValue AlsValueRead();

        ProximityMeasurement ProximityValueRead();

        ProximityCrosstalkCalibrationResult ProximityCrosstalkCalibration(int mode);

        void GyroscopeCalibrationReset();

        GyroscopeCalibrationDataItem GyroscopeCalibrationPartial();

        GyroscopeCalibrationDataList GyroscopeCalibrationComplete();
    }

    /// <summary>
    /// Sensor tests of a Chi product on a Chi connection.
    /// </summary>
    public class ChiSensors : IChiSensors
    {
        private readonly IChiConnection connection;
        private bool initialized;

        protected ChiSensors(IChiConnection chiConnection)
        {
            if (chiConnection == null)
            {
                throw new ArgumentNullException("chiConnection");
            }

            this.connection = chiConnection;
        }

        /// <summary>
        /// Creates the sensor tests on a Chi connection.
        /// </summary>
        [CLSCompliant(false)]
        public static IChiSensors CreateInstance(IChiConnection chiConnection)
        {
            return new ChiSensors(chiConnection);
        }

        public void Initialize()
        {
            ChiPhone.CheckConnected();
            initialized = true;
        }

        public void Release()
        {
            initialized = false;
        }

        public BarometerValue BarometerValueRead()
        {
            CheckInitialized();
            return new BarometerValue { CompensatedPressure = ChiPhone.ReadDouble("chi.barometer.pressure") };
        }

        public AccelerometerValue AccelerometerValueRead()
        {
            CheckInitialized();
            double[] axes = ChiPhone.ReadDoubles("chi.accelerometer");
            return new AccelerometerValue { XAxis = axes[0], YAxis = axes[1], ZAxis = axes[2] };
        }

        public AlsValue AlsValueRead()
        {
            CheckInitialized();
            return new AlsValue { SensorValue = ChiPhone.ReadInt(this.connection.GetConnectionId(), "chi.als") };
        }

        public ProximityMeasurement ProximityValueRead()
        {
            CheckInitialized();
            long raw = ChiPhone.ReadInt("chi.proximity.raw");
            return new ProximityMeasurement { RawValue = raw, SensorStatus = raw >= ChiPhone.ReadInt("chi.proximity.threshold") ? ProximitSensorStatus.Face : ProximitSensorStatus.Free };
        }

        /// <summary>
        /// Calibrates the proximity sensor against the crosstalk it reads now: the thresholds are
        /// the phone's threshold above it (far to near) and half of that (near to far).
        /// </summary>
        public ProximityCrosstalkCalibrationResult ProximityCrosstalkCalibration(int mode)
        {
            CheckInitialized();
            int crosstalk = ChiPhone.ReadInt("chi.proximity.raw");
            int threshold = ChiPhone.ReadInt("chi.proximity.threshold");
            ChiPhone.Write("chi.proximity.crosstalk", crosstalk);
            return new ProximityCrosstalkCalibrationResult { Crosstalk = crosstalk, FarToNear = crosstalk + threshold, NearToFar = crosstalk + threshold / 2 };
        }

        public void GyroscopeCalibrationReset()
        {
            CheckInitialized();
            ChiPhone.Write("chi.gyroscope.started", false);
        }

        /// <summary>
        /// The partial step records the gyroscope's data point now (chi.gyroscope).
        /// </summary>
        public GyroscopeCalibrationDataItem GyroscopeCalibrationPartial()
        {
            CheckInitialized();
            GyroscopeCalibrationDataPoint point = ReadGyroscope(0);
            ChiPhone.Write("chi.gyroscope.started", point.Temperature);
            return new GyroscopeCalibrationDataItem { CalibrationStatus = CalibrationStatus.CalibrationOK, GyroscopeCalibrationDataPoint = point };
        }

        /// <summary>
        /// The complete step reads the gyroscope's data point after warming up (chi.gyroscope.warm),
        /// with the temperature rise since the partial step; a rise below chi.gyroscope.mindelta fails.
        /// </summary>
        public GyroscopeCalibrationDataList GyroscopeCalibrationComplete()
        {
            CheckInitialized();
            var points = new List<GyroscopeCalibrationDataPoint>();
            int start;
            if (!int.TryParse(StandInPhone.Get("chi.gyroscope.started"), out start))
            {
                return new GyroscopeCalibrationDataList { CalibrationStatus = CalibrationStatus.CalibrationFailed, GyroscopeCalibrationDataPoints = points };
            }

            GyroscopeCalibrationDataPoint point = ReadGyroscope(1);
            point.TemperatureDelta = point.Temperature - start;
            points.Add(point);
            bool ok = point.TemperatureDelta >= ChiPhone.ReadInt("chi.gyroscope.mindelta");
            return new GyroscopeCalibrationDataList { CalibrationStatus = ok ? CalibrationStatus.CalibrationOK : CalibrationStatus.CalibrationFailed, GyroscopeCalibrationDataPoints = points };
        }

        /// <summary>
        /// Reads a gyroscope data point: temperature, sample count, X/Y/Z offsets, X/Y/Z deviations,
        /// X/Y/Z temperature coefficients (chi.gyroscope cold, chi.gyroscope.warm warm).
        /// </summary>
        private static GyroscopeCalibrationDataPoint ReadGyroscope(int warm)
        {
            double[] v = ChiPhone.ReadDoubles(warm == 0 ? "chi.gyroscope" : "chi.gyroscope.warm");
            return new GyroscopeCalibrationDataPoint
            {
                Temperature = (int)v[0], SampleCount = (int)v[1],
                XOffsetSample = (int)v[2], YOffsetSample = (int)v[3], ZOffsetSample = (int)v[4],
                XOffsetSampleStDev = (int)v[5], YOffsetSampleStDev = (int)v[6], ZOffsetSampleStDev = (int)v[7],
                XTempCoeffisient = (int)v[8], YTempCoeffisient = (int)v[9], ZTempCoeffisient = (int)v[10],
            };
        }

        private void CheckInitialized()
        {
            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }
        }
    }
}
