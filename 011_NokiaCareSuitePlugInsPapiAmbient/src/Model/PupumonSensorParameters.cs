using System;
using System.Globalization;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Model
{
    /// <summary>
    /// Pupumon Light Sensor Parameter Class
    /// </summary>
    internal class PupumonSensorParameters : IEquatable<PupumonSensorParameters>
    {
        /// <summary>
        /// Gets or sets the Coefficient.
        /// </summary>
        /// <value>
        /// The Coefficient.  Read and write as Double.
        /// </value>
        public double Coefficient { get; set; }

        #region Helper methods to support List comparing in GetCalibrationParameters
        /// <summary>
        /// Determines whether the specified <see cref="PupumonSensorParameters" /> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="PupumonSensorParameters" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="PupumonSensorParameters" /> is equal to this instance;
        ///   otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(PupumonSensorParameters other)
        {
            if (other != null)
            {
                return this.Coefficient.Equals(other.Coefficient);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="Object" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="Object" /> is equal to this instance;
        ///   otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            PupumonSensorParameters other = obj as PupumonSensorParameters;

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
            return string.Format(CultureInfo.InvariantCulture, "{0}", this.Coefficient).GetHashCode();
        }
        #endregion Helper methods to support List comparing in GetCalibrationParameters
    }
}
