/*
 * Wraps a single coefficient with value equality. Two instances are equal when their coefficients
 * match under double.Equals, and the hash is derived from the same value.
 */
using System;
using System.Globalization;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Model
{
    internal class DiproSensorParameters : IEquatable<DiproSensorParameters>
    {
        public double Coefficient { get; set; }

        public bool Equals(DiproSensorParameters other)
        {
            if (other != null
                && Coefficient.Equals(other.Coefficient))
            {
                return true;
            }
            return false;
        }

        public override bool Equals(object obj)
        {
            DiproSensorParameters item = obj as DiproSensorParameters;
            if (item == null)
            {
                return false;
            }
            return Equals(item);
        }

        public override int GetHashCode()
        {
            // The coefficient 0.75 formats as "0.75" on every locale, so the string hash depends
            // only on the number.
            return string.Format(CultureInfo.InvariantCulture, "{0}", Coefficient).GetHashCode();
        }
    }
}
