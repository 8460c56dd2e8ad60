#region Using directives

using System;
using System.Collections.Generic;
using System.Globalization;

#endregion

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Model
{
    #region Internals

    /// <summary> Greymon sensor parameters model class. </summary>
    internal class GreymonSensorParameters : IEquatable<GreymonSensorParameters>
    {
        /// <summary> Initializes a new instance of the <see cref="GreymonSensorParameters"/> class. </summary>
        public GreymonSensorParameters()
        {
            this.ADCount = new Dictionary<SensorChannel, int>();
            this.Coefficient = new Dictionary<SensorChannel, double>();
        }

        /// <summary> Gets the AD count per channel. </summary>
        public Dictionary<SensorChannel, int> ADCount { get; private set; }

        /// <summary> Gets the coefficient per channel. </summary>
        public Dictionary<SensorChannel, double> Coefficient { get; private set; }


        #region IEquatable<GreymonSensorParameters> Members

        /// <summary> Determines whether the specified <see cref="GreymonSensorParameters"/> is equal to this instance. </summary>
        /// <param name="other"> The <see cref="GreymonSensorParameters"/> to compare with this instance. </param>
        /// <returns> <value>true</value> if the specified <see cref="GreymonSensorParameters"/> is equal to this instance; otherwise, <value>false</value>. </returns>
        public bool Equals(GreymonSensorParameters other)
        {
            if (other == null)
            {
                return false;
            }

            bool result = true;
            SensorChannel[] channels = new[] { SensorChannel.Channel0, SensorChannel.Channel1 };
            foreach (var channel in channels)
            {
                result = result && this.ADCount.ContainsKey(channel).Equals(other.ADCount.ContainsKey(channel)) && (!this.ADCount.ContainsKey(channel) || this.ADCount[channel].Equals(other.ADCount[channel]));
                result = result && this.Coefficient.ContainsKey(channel).Equals(other.Coefficient.ContainsKey(channel)) && (!this.Coefficient.ContainsKey(channel) || this.Coefficient[channel].Equals(other.Coefficient[channel]));
            }

            return result;
        }

        #endregion

        /// <summary> Determines whether the specified <see cref="object"/> is equal to this instance. </summary>
        /// <param name="obj"> The <see cref="object"/> to compare with this instance. </param>
        /// <returns> <value>true</value> if the specified <see cref="object"/> is equal to this instance; otherwise, <value>false</value>. </returns>
        public override bool Equals(object obj)
        {
            GreymonSensorParameters other = obj as GreymonSensorParameters;

            return other != null && this.Equals(other);
        }

        /// <summary> Returns a hash code for this instance. </summary>
        /// <returns> A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. </returns>
        public override int GetHashCode()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}_{1}_{2}_{3}_{4}_{5}_{6}_{7}",
                this.ADCount.ContainsKey(SensorChannel.Channel0),
                this.ADCount.ContainsKey(SensorChannel.Channel1),
                this.Coefficient.ContainsKey(SensorChannel.Channel0),
                this.Coefficient.ContainsKey(SensorChannel.Channel1),
                this.ADCount.ContainsKey(SensorChannel.Channel0) ? this.ADCount[SensorChannel.Channel0] : 0,
                this.ADCount.ContainsKey(SensorChannel.Channel1) ? this.ADCount[SensorChannel.Channel1] : 0,
                this.Coefficient.ContainsKey(SensorChannel.Channel0) ? this.Coefficient[SensorChannel.Channel0] : (double)0,
                this.Coefficient.ContainsKey(SensorChannel.Channel1) ? this.Coefficient[SensorChannel.Channel1] : (double)0).GetHashCode();
        }
    }

    #endregion
}
