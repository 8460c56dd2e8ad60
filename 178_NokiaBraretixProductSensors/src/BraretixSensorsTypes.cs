using System;
using System.Collections.Generic;
using Nokia.Braretix;
using Nokia.Marvin.Utilities;
using Nokia.Braretix.Connectivity.Messaging;

namespace Nokia.Braretix.Product.Sensors
{
	/// <summary>
	/// This is the entry class for accessing the sensor services.
	/// </summary>
	public interface IBraretixSensors : IInitializable, IReleasable
	{
		/// <summary>
		/// Get or set the timeout for message reception
		/// </summary>
		long ConfigureTimeout { get; set; }

		/// <summary>
		/// Get or set the timeout for message response
		/// </summary>
		TimeSpan ResponseTimeout { get; set; }

		/// <summary>
		/// Resets the sensor FIFOs and the estimated calibration results stored in the FIFOs for Gyroscope Calibration.
		/// </summary>
		/// <returns>Status of the operation</returns>
		int GyroscopeCalibrationReset();

		/// <summary>
		/// Provides gyroscope calibration data sample including sensor offset corrections and the environmental data captured from the temperature sensor.         
		/// </summary>
		/// <returns>Status of the operation and Gyroscope calibration data sample</returns>
		GyroscopeCalibrationDataItem GyroscopeCalibrationSinglePoint();

		/// <summary>
		/// This Command instructs the sensor collection to start storing gyroscope calibration data.
		/// </summary>
		/// <returns>Status of the operation</returns>
		int GyroscopeCalibrationBackroundStart();

		/// <summary>
		/// Returns the contents of the gyroscope calibration data FIFO, regardless if the data is in the “complete” state or not. 
		/// Once the FIFO has been read, it will be cleared. 
		/// Hence, the client should continue calling this command once the “complete” flag is TRUE.
		/// </summary>
		/// <returns>Status of the operation and Gyroscope calibration data sample</returns>
		GyroscopeCalibrationDataItem GyroscopeCalibrationPartial();

		/// <summary>
		/// When this command completes, the internal calibration FIFO will be cleared. 
		/// Future FIFO entries after reading the data are cleared.
		/// </summary>
		/// <returns>Status of the operation and Gyroscope calibration data FIFO</returns>
		GyroscopeCalibrationDataList GyroscopeCalibrationComplete();


		/// <summary>
		/// Calibrates the ALS sensor.
		/// </summary>
		/// <param name="targetLux">Target Lux value.</param>
		/// <returns>Calibration value for master GA and Ir calibration coeffecient for infra red ratio.</returns>
		AlsIrradianceCalibrationResult AlsIrradianceCalibration(uint targetLux);

		/// <summary>
		/// Calibrates the crosstalk.
		/// This command writes the crosstalk, near-to-far and far-to-near values into the proximity sensor corresponding to the 
		/// SensorType composition/context attribute.
		/// </summary>
		/// <param name="targetValue">Target value in mm</param>
		/// <returns>Crosstalk value</returns>
		ProximityCrosstalkCalibrationResult ProximityCrosstalkCalibration(uint targetValue);

		/// <summary>
		/// Calibrates the offset.
		/// This command writes the factory offset cancel in the proximity sensor corresponding to the SensorType composition/context attribute.
		/// </summary>
		/// <param name="targetValue">Target Value in mm</param>
		/// <returns>Offset factor</returns>
		ProximityOffsetCalibrationResult ProximityOffsetCalibration(uint targetValue);

		/// <summary>
		/// Calibrates the reflector type.
		/// This command writes the near-to-far and far-to-near values for different material types into the proximity sensor corresponding to the 
		/// SensorType composition/context attribute.
		/// </summary>
		/// <param name="reflectorType">white/grey/black</param>
		/// <param name="targetValue">Target value in mm</param>
		/// <param name="distance">distance between reference and sensor in mm</param>
		/// <param name="reflectivity">reflectivity of a material in percentage</param>
		/// <returns>Near-to-far and far-to-near values for different material types</returns>
		ProximityReflectorCalibrationResult ProximityReflectorCalibration(ProximityReflectorType reflectorType, uint targetValue, int distance, int reflectivity);

		/// <summary>
		/// Provides barometer calibration.
		/// </summary>
		/// <param name="ReferencePressure">Atmospheric pressure</param>
		/// <param name="ReferenceTemperature">Temperature</param>
		/// <returns>Pressure and temperature values.</returns>
		BarometerCalibrationResult BarometerCalibration(uint ReferencePressure, uint ReferenceTemperature);

		/// <summary>
		/// Provides the magnetometer event Data on the Confirm HCI Message as described in the MagnetometerValueRead Command.
		/// </summary>
		/// <returns>Status of the operation and Magnetometer value</returns>
		MagnetometerValue MagnetometerValueRead();

		/// <summary>
		/// Provides the barometer event Data on the Confirm HCI Message as described in the BarometerValuesRead Command.
		/// </summary>
		/// <returns>Status of the operation and Barometer value</returns>
		BarometerValue BarometerValueRead();

		/// <summary>
		/// Provides the gyroscope event Data on the Confirm HCI Message as described in the GyroscopeValueRead Command.
		/// </summary>
		/// <returns>Status of the operation and Gyroscope value</returns>
		GyroscopeValue GyroscopeValueRead();

		/// <summary>
		/// Provides the accelerometer event Data on the Confirm HCI Message as described in the AccelerometerValueRead Command.
		/// </summary>
		/// <returns>Status of the operation and Accelerometer value</returns>
		AccelerometerValue AccelerometerValueRead();

		/// <summary>
		/// Provides the proximity event Data on the Confirm HCI Message as described in the ProximityValueRead Command.
		/// </summary>
		/// <returns>Status of the operation and Proximity value</returns>
		ProximityValue ProximityValueRead();

		/// <summary>
		/// Provides the ALS event Data on the Confirm HCI Message as described in the AlsValueRead Command.
		/// </summary>
		/// <returns>Status of the operation and Als value</returns>
		AlsValue AlsValueRead();

		/// <summary>
		/// Provides the ID of the selected sensor.
		/// </summary>
		/// <param name="sensorType">The sensor type, which can be ALS or proximity.</param>
		/// <returns>Status of the operation</returns>
		int SensorIDRead(byte sensorType);

		/// <summary>
		/// Provides the data of the selected sensor.
		/// </summary>
		/// <param name="sensorType">The sensor type, which can be ALS or proximity.</param>
		/// <returns>Status of the operation</returns>
		int SensorDataRead(byte sensorType);

		/// <summary>
		/// Provides the AA distance status for the selected sensor.
		/// </summary>
		/// <param name="sensorType">The sensor type, which can be ALS or proximity.</param>
		/// <returns>Status of the operation</returns>
		int SensorDistanceStatusRead(byte sensorType);

		/// <summary>
		/// Writes a 32-bit location to a target device.
		/// Warning:This command can crash the sensor algorithm. Only use for debugging.
		/// </summary>
		/// <param name="sensorType">The sensor type, which can be ALS or proximity.</param>
		/// <param name="dataValue">Data to be written in decimal.</param>
		/// <returns>Status of the operation</returns>
		int SensorDataWrite(byte sensorType, uint dataValue);
	}

	/// <summary>
	/// One FIFO sample paired with its status; on a failed status the data point holds default
	/// zeros rather than a reading.
	/// </summary>
	public struct GyroscopeCalibrationDataItem
	{
		/// <summary>
		/// Status of the command that produced this sample; check it before using the data point.
		/// </summary>
		public int CalibrationStatus;
		public GyroscopeCalibrationData GyroscopeCalibrationDataPoint;

	}

	/// <summary>
	/// Copying this struct copies only the list reference, so two copies share and mutate the same
	/// list of points.
	/// </summary>
	public struct GyroscopeCalibrationDataList
	{
		/// <summary>
		/// Applies to the whole FIFO read, so a failed status may come with a null or partial list
		/// of points.
		/// </summary>
		public int CalibrationStatus;
		/// <summary>
		/// As a struct field this list starts as null, so a default GyroscopeCalibrationDataList
		/// has no list at all; check for null before counting or iterating the points.
		/// </summary>
		public List<GyroscopeCalibrationData> GyroscopeCalibrationDataPoints;

	}

	public struct AlsIrradianceCalibrationResult
	{
		/// <summary>
		/// Every result struct carries its own status field; the measured values that follow are
		/// meaningful only when this status indicates success.
		/// </summary>
		public int CalibrationStatus;
		public uint CalibrationCoefficientMaster;
		public uint RawVisibleLight;
		public uint RawValueIr;
		public uint AlsValueAfterCalibration;
	}

	public struct ProximityCrosstalkCalibrationResult
	{
		public int CalibrationStatus;
		public uint Crosstalk;
		public uint NearToFar;
		public uint FarToNear;
	}

	public struct ProximityOffsetCalibrationResult
	{
		public int CalibrationStatus;
		/// <summary>
		/// The offset calibration also reports the crosstalk value alongside the offset factor.
		/// </summary>
		public uint Crosstalk;
		public uint OffsetFactor;
	}

	public struct ProximityReflectorCalibrationResult
	{
		public int CalibrationStatus;
		public uint NearToFar;
		public uint FarToNear;
	}

	public struct BarometerCalibrationResult
	{
		public int CalibrationStatus;
		/// <summary>
		/// The same three readings appear in BarometerValue, so any change to the layout here
		/// should be mirrored there.
		/// </summary>
		public uint RawPessure;
		public uint Temperature;
		public uint CompensatedPressure;
	}

	public struct MagnetometerValue
	{
		/// <summary>
		/// Every value struct carries its own read status; the axis and sensor values that follow
		/// are meaningful only when this status indicates success.
		/// </summary>
		public int ValueReadStatus;
		public int RawComponentX;
		public int RawComponentY;
		public int RawComponentZ;
		/// <summary>
		/// Calibrated components are 16-bit, unlike the 32-bit raw components above; keep the types
		/// apart when comparing or combining them.
		/// </summary>
		public Int16 CalibratedX;
		public Int16 CalibratedY;
		public Int16 CalibratedZ;
		public int ErrorMargin;
	}

	public struct BarometerValue
	{
		public int ValueReadStatus;
		public uint RawPessure;
		public uint Temperature;
		public uint CompensatedPressure;
	}

	public struct GyroscopeValue
	{
		public int ValueReadStatus;
		public int XSample;
		public int YSample;
		public int ZSample;
	}

	public struct AccelerometerValue
	{
		public int ValueReadStatus;
		public int XAxis;
		public int YAxis;
		public int ZAxis;
	}

	public struct ProximityValue
	{
		public int ValueReadStatus;
		/// <summary>
		/// A default ProximityValue reads as NotDetected because that member is zero, so check
		/// ValueReadStatus before trusting it.
		/// </summary>
		public ProximitSensorStatus SensorStatus;
		public uint RawValue;
	}

	public struct AlsValue
	{
		public int ValueReadStatus;
		public uint SensorValue;
	}

	/// <summary>
	/// One gyroscope calibration sample: per-axis offsets with their standard deviations, plus
	/// temperature compensation terms.
	/// </summary>
	public struct GyroscopeCalibrationData
	{
		public int XOffsetSample;
		public int YOffsetSample;
		public int ZOffsetSample;
		public int XOffsetSampleStDev;
		public int YOffsetSampleStDev;
		public int ZOffsetSampleStDev;
		public int Temperature;
		public int XTempCoeffisient;
		public int YTempCoeffisient;
		public int ZTempCoeffisient;
		public int TemperatureDelta;
		/// <summary>
		/// Unsigned, so a count can never be negative; zero can occur in a default-initialised
		/// sample.
		/// </summary>
		public uint SampleCount;
	}

	public enum SensorTypes
	{
		/// <summary>
		/// The interface methods take the sensor type as a byte, so these values must stay within 0
		/// to 255 to be passed as (byte)SensorTypes.
		/// </summary>
		SENSOR_TYPE_ALS = 1,
		/// <summary>
		/// Implicitly 2: an enum member without an initializer takes the previous value plus one,
		/// so reordering these members changes the value sent for proximity.
		/// </summary>
		SENSOR_TYPE_PROXIMITY,
		/// <summary>
		/// 255 is the largest byte value and sits apart from the numbered types, so new sensor
		/// types can be added after proximity without colliding with it.
		/// </summary>
		SENSOR_TYPE_UNDEFINED = 255
	}

	/// <summary>
	/// Explicit 0 and 1 let the status map directly to a numeric flag.
	/// </summary>
	public enum ProximitSensorStatus
	{
		NotDetected = 0, 
		Detected = 1
	}

	/// <summary>
	/// Values start at 1, so a default ProximityReflectorType is 0 and matches no named reflector.
	/// </summary>
	public enum ProximityReflectorType
	{
		WhiteReflector = 1,
		GreyReflector = 2,
		BlackReflector = 3
	}
}
