/*
 * Holds one sensor's calibration settings: a reference value, default, minimum and maximum
 * calibration coefficients, and minimum and maximum pull-up resistor coefficients. Equality covers
 * all six values. The typed Equals compares them field by field, the object overload delegates to
 * it, and GetHashCode hashes the same six values so equal instances hash alike.
 */
using System;
using System.Globalization;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Model
{
    internal class CharlieSensorConfiguration : IEquatable<CharlieSensorConfiguration>
    {
        public int ReferenceValue { get; set; }

        public double DefaultCalibrationCoefficient { get; set; }

        public double MinimumCalibrationCoefficient { get; set; }

        public double MaximumCalibrationCoefficient { get; set; }

        public double MinimumPullUpResistorCoefficient { get; set; }

        public double MaximumPullUpResistorCoefficient { get; set; }

        public bool Equals(CharlieSensorConfiguration other)
        {
            // Every field must match. The doubles use double.Equals, so two NaN values count as
            // equal here, unlike with the == operator.
            if (other != null
                && ReferenceValue.Equals(other.ReferenceValue)
                && DefaultCalibrationCoefficient.Equals(other.DefaultCalibrationCoefficient)
                && MinimumCalibrationCoefficient.Equals(other.MinimumCalibrationCoefficient)
                && MaximumCalibrationCoefficient.Equals(other.MaximumCalibrationCoefficient)
                && MinimumPullUpResistorCoefficient.Equals(other.MinimumPullUpResistorCoefficient)
                && MaximumPullUpResistorCoefficient.Equals(other.MaximumPullUpResistorCoefficient))
            {
                return true;
            }
            return false;
        }

        public override bool Equals(object obj)
        {
            CharlieSensorConfiguration item = obj as CharlieSensorConfiguration;
            if (item == null)
            {
                return false;
            }
            return Equals(item);
        }

        public override int GetHashCode()
        {
            // With reference 100 and coefficients 1.5, 0.5, 2, 0.8 and 1.2, the hashed string is
            // "100_1.5_0.5_2_0.8_1.2". The invariant culture keeps the decimal point the same on
            // every locale. The setters are public, so changing a property changes the hash of an
            // instance already used as a dictionary key.
            return string.Format(CultureInfo.InvariantCulture, "{0}_{1}_{2}_{3}_{4}_{5}", ReferenceValue, DefaultCalibrationCoefficient, MinimumCalibrationCoefficient, MaximumCalibrationCoefficient, MinimumPullUpResistorCoefficient, MaximumPullUpResistorCoefficient).GetHashCode();
        }
    }
}
