/*
 * Stand-in for the ambient light sensor calibration of the Product API (PAPI) of the Papi phones,
 * kept in the simulated phone of STANDIN_PHONE: a calibration stores the reference values that it
 * is given (papi.als.referencevalue, papi.als.referencevaluechannel0/1), from which a later read of
 * the sensor's values returns them; the pull-up resistor correction of a Charlie sensor is
 * papi.als.resistorcorrection (the phone has no pull-up resistor without it). Only the members that
 * the code calls.
 */
namespace Nokia.ProductApi.HardwareTest
{
    using System.Globalization;
    using System.Linq;
    using System.Runtime.InteropServices;

    public interface IPullupResistorCalibration
    {
        /// <summary>Calibrates the pull-up resistor; gives the correction that the sensor keeps.</summary>
        int Calibrate();

        void WriteResistorCorrection(int correction);

        int ReadResistorCorrection();
    }

    internal sealed partial class HardwareTestClass : IPullupResistorCalibration
    {
        /// <summary>HRESULT of the real library for a value that the sensor doesn't give.</summary>
        internal const int ValueNotAvailable = unchecked((int)0x840F120C);

        public IPullupResistorCalibration PullupResistorCalibration
        {
            get { return this; }
        }

        public void Calibrate(IAmbientLightSensorValues referenceValues)
        {
            this.WriteSensorValues(referenceValues);
        }

        int IPullupResistorCalibration.Calibrate()
        {
            return this.ReadResistorCorrection();
        }

        public void WriteResistorCorrection(int correction)
        {
            this.ReadResistorCorrection();
            this.phone.Write("papi.als.resistorcorrection", correction.ToString(CultureInfo.InvariantCulture));
        }

        public int ReadResistorCorrection()
        {
            var value = this.phone.Read("papi.als.resistorcorrection");
            if (string.IsNullOrEmpty(value))
            {
                throw new COMException("The sensor has no pull-up resistor.", ValueNotAvailable);
            }

            return int.Parse(value.Trim(), CultureInfo.InvariantCulture);
        }

        private sealed partial class SensorValues
        {
            public AmbientLightSensorValue FindValue(EnumAmbientLightSensorValue type)
            {
                var found = this.Cast<AmbientLightSensorValue>().LastOrDefault(value => value.Type == type);
                if (found == null)
                {
                    throw new COMException("The sensor gives no value " + type, ValueNotAvailable);
                }

                return found;
            }
        }
    }
}
