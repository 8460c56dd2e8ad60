using System;
using System.Globalization;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Model
{
    /// <summary>
    /// Poliwag Light Sensor Configuration Class
    /// </summary>
    internal class PoliwagSensorConfiguration : IEquatable<PoliwagSensorConfiguration>
    {
        /// <summary>
        /// Gets or sets the light sensor reference value.
        /// </summary>
        /// <value>
        /// The Reference Value.  Read and write as Double.
        /// </value>
        public double ReferenceValue { get; set; }

        /// <summary>
        /// Gets or sets the default light sensor calibration coefficient.
        /// </summary>
        /// <value>
        /// The default Light Sensor Calibration Coefficient.  Read and write as Double.
        /// </value>
        public double DefaultCalibrationCoefficient { get; set; }

        /// <summary>
        /// Gets or sets the minimum allowed light sensor calibration coefficient.
        /// </summary>
        /// <value>
        /// The minimum allowed Light Sensor Calibration Coefficient.  Read and write as Double.
        /// </value>
        public double MinimumCalibrationCoefficient { get; set; }

        /// <summary>
        /// Gets or sets the maximum allowed light sensor calibration coefficient.
        /// </summary>
        /// <value>
        /// The maximum allowed Light Sensor Calibration Coefficient.  Read and write as Double.
        /// </value>
        public double MaximumCalibrationCoefficient { get; set; }

        #region Helper methods to support List comparing in GetCalibrationParameters
        /// <summary>
        /// Determines whether the specified <see cref="PoliwagSensorConfiguration" /> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="PoliwagSensorConfiguration" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="PoliwagSensorConfiguration" /> is equal to this instance;
        ///   otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(PoliwagSensorConfiguration other)
        {
            if (other != null)
            {
                return this.ReferenceValue.Equals(other.ReferenceValue) &&
                       this.DefaultCalibrationCoefficient.Equals(other.DefaultCalibrationCoefficient) &&
                       this.MinimumCalibrationCoefficient.Equals(other.MinimumCalibrationCoefficient) &&
                       this.MaximumCalibrationCoefficient.Equals(other.MaximumCalibrationCoefficient);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance;
        ///   otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            PoliwagSensorConfiguration other = obj as PoliwagSensorConfiguration;

            return other != null && this.Equals(other);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer that is the hash code for this instance.
        /// </returns>
        public override int GetHashCode()
        {
            return string.Format(
                CultureInfo.InvariantCulture,
                "{0}_{1}_{2}_{3}",
                this.ReferenceValue,
                this.DefaultCalibrationCoefficient,
                this.MinimumCalibrationCoefficient,
                this.MaximumCalibrationCoefficient).GetHashCode();
        }
        #endregion Helper methods to support List comparing in GetCalibrationParameters
    }
}
