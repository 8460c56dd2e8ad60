namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Model
{
	using System;
	using System.Globalization;

	/// <summary>
	/// Info abour Charlie sensor parameters
	/// </summary>
	internal class CharlieSensorParameters : IEquatable<CharlieSensorParameters>
	{
		/// <summary>
		/// Gets or sets IPhoto reference value
		/// </summary>
		public int IPhoto { get; set; }

		/// <summary>
		/// Gets or sets start LED level
		/// </summary>
		public int StartLevel { get; set; }

		/// <summary>
		/// Gets or sets calibration coefficient
		/// </summary>
		public double Coefficient { get; set; }

		/// <summary>
		/// Gets or sets Charlie resistor correction
		/// </summary>
		public int Correction { get; set; }

		/// <summary>
		/// Determines whether the specified object is equal to the current object
		/// </summary>
		/// <param name="other">Object to compare</param>
		/// <returns>True if both are equal, otherwise false</returns>
		public bool Equals(CharlieSensorParameters other)
		{
			return other != null && this.IPhoto.Equals(other.IPhoto) && this.StartLevel.Equals(other.StartLevel) && this.Coefficient.Equals(other.Coefficient)
							&& this.Correction.Equals(other.Correction);
		}

		/// <summary>
		/// Determines whether the specified object is equal to the current object
		/// </summary>
		/// <param name="obj">Object to compare</param>
		/// <returns>True if both are equal, otherwise false</returns>
		public override bool Equals(object obj)
		{
			var other = obj as CharlieSensorParameters;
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
				"{0}_{1}_{2}_{3}",
				this.IPhoto,
				this.StartLevel,
				this.Coefficient,
				this.Correction).GetHashCode();
		}
	}
}
