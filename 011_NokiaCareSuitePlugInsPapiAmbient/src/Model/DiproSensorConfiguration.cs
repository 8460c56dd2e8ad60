/*
 * Holds one sensor's calibration settings: a reference value and default, minimum and maximum
 * calibration coefficients. Value equality covers all four. The object overload of Equals
 * delegates to the typed one, and GetHashCode hashes the same four values.
 */
using System;
using System.Globalization;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Model
{
    internal class DiproSensorConfiguration : IEquatable<DiproSensorConfiguration>
    {
        public int ReferenceValue { get; set; }

        public double DefaultCalibrationCoefficient { get; set; }

        public double MinimumCalibrationCoefficient { get; set; }

        public double MaximumCalibrationCoefficient { get; set; }

        public bool Equals(DiproSensorConfiguration other)
        {
            if (other != null
                && ReferenceValue.Equals(other.ReferenceValue)
                && DefaultCalibrationCoefficient.Equals(other.DefaultCalibrationCoefficient)
                && MinimumCalibrationCoefficient.Equals(other.MinimumCalibrationCoefficient)
                && MaximumCalibrationCoefficient.Equals(other.MaximumCalibrationCoefficient))
            {
                return true;
            }
            return false;
        }

        public override bool Equals(object obj)
        {
            DiproSensorConfiguration item = obj as DiproSensorConfiguration;
            if (item == null)
            {
                return false;
            }
            // The as cast yields null for null or another type, which returns false before any
            // field is compared.
            return Equals(item);
        }

        public override int GetHashCode()
        {
            // Reference 250 with coefficients 1, 0.5 and 1.5 gives "250_1_0.5_1.5". Invariant
            // culture keeps this string the same on every locale.
            return string.Format(CultureInfo.InvariantCulture, "{0}_{1}_{2}_{3}", ReferenceValue, DefaultCalibrationCoefficient, MinimumCalibrationCoefficient, MaximumCalibrationCoefficient).GetHashCode();
        }
    }
}
