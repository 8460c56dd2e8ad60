/*
 * Data types of the Chi sensors test library (Nokia.Chi.Product.Sensors) that its callers use;
 * the library itself is stood in for by ChiSensors.
 */
using System.Collections.Generic;

namespace Nokia.Chi.Product.Sensors
{
    /// <summary>Result status of a calibration step.</summary>
    public enum CalibrationStatus
    {
        CalibrationOK = 0,
        CalibrationFailed = 1,
    }

    /// <summary>What the proximity sensor sees.</summary>
    public enum ProximitSensorStatus
    {
        Free = 0,
        Face = 1,
    }

    /// <summary>A barometer reading.</summary>
    public struct BarometerValue
    {
        public double CompensatedPressure;
    }

    /// <summary>An accelerometer reading (status 0 = OK).</summary>
    public struct AccelerometerValue
    {
        public int ValueReadStatus;
        public double XAxis;
        public double YAxis;
        public double ZAxis;
    }

    /// <summary>An ambient light sensor reading (status 0 = OK).</summary>
    public struct AlsValue
    {
        public int ValueReadStatus;
        public long SensorValue;
    }

    /// <summary>A proximity sensor reading.</summary>
    public struct ProximityMeasurement
    {
        public ProximitSensorStatus SensorStatus;
        public long RawValue;
    }

    /// <summary>Result of the proximity crosstalk calibration.</summary>
    public struct ProximityCrosstalkCalibrationResult
    {
        public int NearToFar;
        public int FarToNear;
        public int Crosstalk;
    }

    /// <summary>One gyroscope calibration data point (temperatures in tenths, offsets in hundredths, deviations in thousandths).</summary>
    public struct GyroscopeCalibrationDataPoint
    {
        public int Temperature;
        public int TemperatureDelta;
        public int SampleCount;
        public int XOffsetSample;
        public int YOffsetSample;
        public int ZOffsetSample;
        public int XOffsetSampleStDev;
        public int YOffsetSampleStDev;
        public int ZOffsetSampleStDev;
        public int XTempCoeffisient;
        public int YTempCoeffisient;
        public int ZTempCoeffisient;
    }

    /// <summary>Result of the partial gyroscope calibration.</summary>
    public struct GyroscopeCalibrationDataItem
    {
        public CalibrationStatus CalibrationStatus;
        public GyroscopeCalibrationDataPoint GyroscopeCalibrationDataPoint;
    }

    /// <summary>Result of the complete gyroscope calibration.</summary>
    public struct GyroscopeCalibrationDataList
    {
        public CalibrationStatus CalibrationStatus;
        public List<GyroscopeCalibrationDataPoint> GyroscopeCalibrationDataPoints;
    }
}
