/*
 * Holds one sensor's calibration settings: a reference value and default, minimum and maximum
 * calibration coefficients. Value equality covers all four. The object overload of Equals
 * delegates to the typed one, and the hash uses the same fields so equal instances collide.
 */
using System;
using System.Globalization;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Model
{
    internal class PupumonSensorConfiguration : IEquatable<PupumonSensorConfiguration>
    {
        public int ReferenceValue { get; set; }

        public double DefaultCalibrationCoefficient { get; set; }

        public double MinimumCalibrationCoefficient { get; set; }

        public double MaximumCalibrationCoefficient { get; set; }

        public bool Equals(PupumonSensorConfiguration other)
        {
            // A null argument fails the first test and returns false. The double comparisons treat
            // NaN as equal to NaN.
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
            PupumonSensorConfiguration item = obj as PupumonSensorConfiguration;
            if (item == null)
            {
                return false;
            }
            return Equals(item);
        }

        public override int GetHashCode()
        {
            // Reference 40 with coefficients 2, 1 and 3 gives "40_2_1_3". The public setters mean
            // that mutating a property alters the hash of an instance already stored in a hashed
            // collection.
            return string.Format(CultureInfo.InvariantCulture, "{0}_{1}_{2}_{3}", ReferenceValue, DefaultCalibrationCoefficient, MinimumCalibrationCoefficient, MaximumCalibrationCoefficient).GetHashCode();
        }
    }
}
