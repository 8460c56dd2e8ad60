namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Model
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;

	/// <summary>
	/// Info abour Greymon sensor configuration
	/// </summary>
	internal class GreymonSensorConfiguration : IEquatable<GreymonSensorConfiguration>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GreymonSensorConfiguration"/> class.
		/// </summary>
		public GreymonSensorConfiguration()
		{
			this.SkipChannelValue = new Dictionary<SensorChannel, bool>();
			this.ReferenceValue = new Dictionary<SensorChannel, int>();
			this.DefaultCalibrationCoefficient = new Dictionary<SensorChannel, double>();
			this.MinimumCalibrationCoefficient = new Dictionary<SensorChannel, double>();
			this.MaximumCalibrationCoefficient = new Dictionary<SensorChannel, double>();
		}

		/// <summary>
		/// Gets a value indicating whether a channel is skipped
		/// </summary>
		public Dictionary<SensorChannel, bool> SkipChannelValue { get; private set; }

		/// <summary>
		/// Gets the IPhoto reference value for each channel
		/// </summary>
		public Dictionary<SensorChannel, int> ReferenceValue { get; private set; }

		/// <summary>
		/// Gets the default calibration coefficient for each channel
		/// </summary>
		public Dictionary<SensorChannel, double> DefaultCalibrationCoefficient { get; private set; }

		/// <summary>
		/// Gets minimum calibration coefficient for each channel
		/// </summary>
		public Dictionary<SensorChannel, double> MinimumCalibrationCoefficient { get; private set; }

		/// <summary>
		/// Gets maximum calibration coefficient for each channel
		/// </summary>
		public Dictionary<SensorChannel, double> MaximumCalibrationCoefficient { get; private set; }

		/// <summary>
		/// Determines whether the specified object is equal to the current object
		/// </summary>
		/// <param name="other">Object to compare to</param>
		/// <returns>True if both are equal, otherwise false</returns>
		public bool Equals(GreymonSensorConfiguration other)
		{
			if (other == null)
			{
				return false;
			}

			return CompareDictionaries(this.SkipChannelValue, other.SkipChannelValue)
					&& CompareDictionaries(this.ReferenceValue, other.ReferenceValue)
					&& CompareDictionaries(this.DefaultCalibrationCoefficient, other.DefaultCalibrationCoefficient)
					&& CompareDictionaries(this.MinimumCalibrationCoefficient, other.MinimumCalibrationCoefficient)
					&& CompareDictionaries(this.MaximumCalibrationCoefficient, other.MaximumCalibrationCoefficient);
		}

		/// <summary>
		/// Determines whether the specified object is equal to the current object
		/// </summary>
		/// <param name="obj">Object to compare to</param>
		/// <returns>True if both are equal, otherwise false</returns>
		public override bool Equals(object obj)
		{
			var other = obj as GreymonSensorConfiguration;
			return other != null && this.Equals(other);
		}

		/// <summary>
		/// Returns the hash code for this instance
		/// </summary>
		/// <returns>An integer that represents the hash code for this instance.</returns>
		public override int GetHashCode()
		{
			return string.Format(
				CultureInfo.InvariantCulture,
				"{0}_{1}_{2}_{3}_{4}_{5}_{6}_{7}_{8}_{9}_{10}_{11}_{12}_{13}_{14}_{15}_{16}_{17}_{18}_{19}",
				this.SkipChannelValue.ContainsKey(SensorChannel.Channel0),
				this.SkipChannelValue.ContainsKey(SensorChannel.Channel1),
				this.ReferenceValue.ContainsKey(SensorChannel.Channel0),
				this.ReferenceValue.ContainsKey(SensorChannel.Channel1),
				this.DefaultCalibrationCoefficient.ContainsKey(SensorChannel.Channel0),
				this.DefaultCalibrationCoefficient.ContainsKey(SensorChannel.Channel1),
				this.MinimumCalibrationCoefficient.ContainsKey(SensorChannel.Channel0),
				this.MinimumCalibrationCoefficient.ContainsKey(SensorChannel.Channel1),
				this.MaximumCalibrationCoefficient.ContainsKey(SensorChannel.Channel0),
				this.MaximumCalibrationCoefficient.ContainsKey(SensorChannel.Channel1),
				GetHash(this.SkipChannelValue, SensorChannel.Channel0, false),
				GetHash(this.SkipChannelValue, SensorChannel.Channel1, false),
				GetHash(this.ReferenceValue, SensorChannel.Channel0, 0),
				GetHash(this.ReferenceValue, SensorChannel.Channel1, 0),
				GetHash(this.DefaultCalibrationCoefficient, SensorChannel.Channel0, 0D),
				GetHash(this.DefaultCalibrationCoefficient, SensorChannel.Channel1, 0D),
				GetHash(this.MinimumCalibrationCoefficient, SensorChannel.Channel0, 0D),
				GetHash(this.MinimumCalibrationCoefficient, SensorChannel.Channel1, 0D),
				GetHash(this.MaximumCalibrationCoefficient, SensorChannel.Channel0, 0D),
				GetHash(this.MaximumCalibrationCoefficient, SensorChannel.Channel1, 0D)).GetHashCode();
		}

		private static int GetHash<TValue>(IDictionary<SensorChannel, TValue> dictionary, SensorChannel channel, TValue defaultValue)
		{
			return (dictionary.ContainsKey(channel) ? dictionary[channel] : defaultValue).GetHashCode();
		}

		private static bool CompareDictionaries<TValue>(IDictionary<SensorChannel, TValue> first, IDictionary<SensorChannel, TValue> second)
		{
			var result = true;
			var channels = new List<SensorChannel>
			{
				SensorChannel.Channel0,
				SensorChannel.Channel1
			};

			foreach (var channel in channels)
			{
				result &= first.ContainsKey(channel).Equals(
												second.ContainsKey(channel)
												&& (!first.ContainsKey(channel) || first[channel].Equals(second[channel])));
			}

			return result;
		}
	}
}
