/*
 * Stand-in for the hardware test part of the Product API (PAPI) of the Papi phones: the SIM status
 * and memory card tests and the ambient light sensor, answered from the simulated phone of
 * STANDIN_PHONE (stubs/README.md lists the keys). Only the members that the code calls.
 */
namespace Nokia.ProductApi.HardwareTest
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.InteropServices;

    public enum EnumSimSlot
    {
        EnumSimSlot_INTERNAL = 0,
        EnumSimSlot_INTERNAL2 = 1,
    }

    public enum EnumSimIfType
    {
        EnumSimIfType_NL = 0,
    }

    public enum EnumDualSimStatus
    {
        EnumDualSimStatus_OK = 0,
        EnumDualSimStatus_FAIL = 1,
    }

    public enum EnumCardTestTypes
    {
        FUNCTIONAL_TEST = 0,
    }

    public enum EnumCardDriveType
    {
        CDT_SPECIFIC_DRIVE = 0,
    }

    public enum EnumMmcTestResult
    {
        READ_OK = 0,
        READ_FAIL = 1,
        NO_CARD = 2,
    }

    public interface IMmcTest
    {
    }

    public interface IMmcTest3 : IMmcTest
    {
        EnumCardTestTypes TestType { get; set; }

        void RunMmcTest(int drive, EnumCardDriveType driveType, out EnumMmcTestResult result);
    }

    public partial interface ISimStatus
    {
    }

    public interface ISimStatus4 : ISimStatus
    {
        EnumDualSimStatus GetDualSimStatus2(EnumSimSlot simSlot, EnumSimIfType simIfType);
    }

    public enum EnumAmbientLightSensorValue
    {
        Luminance = 0,
        ReferenceValueChannel0 = 1,
        ReferenceValueChannel1 = 2,
        CalibrationCoefficientChannel0 = 3,
        CalibrationCoefficientChannel1 = 4,
        ReferenceValue = 5,
        AdCount = 6,
    }

    public interface IAmbientLightSensorValue
    {
        EnumAmbientLightSensorValue Type { get; }

        int Value { get; }
    }

    public interface AmbientLightSensorValue : IAmbientLightSensorValue
    {
    }

    public interface IAmbientLightSensorValues : IEnumerable
    {
        void AddValue(EnumAmbientLightSensorValue type, int value);

        /// <summary>The value of the type; a COMException where the values have none.</summary>
        AmbientLightSensorValue FindValue(EnumAmbientLightSensorValue type);
    }

    public interface AmbientLightSensorValues : IAmbientLightSensorValues
    {
    }

    public interface IAmbientLightSensorCalibration
    {
        AmbientLightSensorValues CreateSensorValues();

        AmbientLightSensorValues ReadSensorValues();

        void WriteSensorValues(IAmbientLightSensorValues values);

        void Calibrate(IAmbientLightSensorValues referenceValues);
    }

    public interface IAmbientLightSensor
    {
        int Mode { get; set; }

        IAmbientLightSensorCalibration AmbientLightSensorCalibration { get; }

        IPullupResistorCalibration PullupResistorCalibration { get; }
    }

    public interface IHardwareTest
    {
        ISimStatus SimStatus { get; }

        object MmcTest { get; }

        IAmbientLightSensor AmbientLightSensor { get; }
    }

    public interface IHardwareTest6 : IHardwareTest
    {
        SelfTest SelfTest { get; }
    }

    public interface HardwareTest : IHardwareTest6
    {
    }

    internal sealed partial class HardwareTestClass : HardwareTest, ISimStatus4, IMmcTest3, IAmbientLightSensor, IAmbientLightSensorCalibration
    {
        /// <summary>HRESULT of the real library for a SIM slot that the product doesn't have.</summary>
        private const int SimSlotNotAvailable = unchecked((int)0x840F0C04);

        private readonly PapiPhone phone;

        public HardwareTestClass(PapiPhone phone)
        {
            this.phone = phone;
        }

        public ISimStatus SimStatus
        {
            get { return this; }
        }

        public object MmcTest
        {
            get { return this; }
        }

        public EnumCardTestTypes TestType { get; set; }

        public IAmbientLightSensor AmbientLightSensor
        {
            get { return this; }
        }

        public IAmbientLightSensorCalibration AmbientLightSensorCalibration
        {
            get { return this; }
        }

        /// <summary>The sensor's mode: papi.als.mode (0 without a value).</summary>
        public int Mode
        {
            get
            {
                var value = this.phone.Read("papi.als.mode");
                return string.IsNullOrEmpty(value) ? 0 : int.Parse(value.Trim(), CultureInfo.InvariantCulture);
            }

            set
            {
                this.phone.Write("papi.als.mode", value.ToString(CultureInfo.InvariantCulture));
            }
        }

        public AmbientLightSensorValues CreateSensorValues()
        {
            return new SensorValues();
        }

        /// <summary>The sensor's values that the phone has: papi.als.luminance, papi.als.referencevaluechannel0, ...</summary>
        public AmbientLightSensorValues ReadSensorValues()
        {
            var values = new SensorValues();
            foreach (EnumAmbientLightSensorValue type in Enum.GetValues(typeof(EnumAmbientLightSensorValue)))
            {
                var value = this.phone.Read(SensorKey(type));
                if (!string.IsNullOrEmpty(value))
                {
                    values.AddValue(type, int.Parse(value.Trim(), CultureInfo.InvariantCulture));
                }
            }

            return values;
        }

        public void WriteSensorValues(IAmbientLightSensorValues values)
        {
            foreach (IAmbientLightSensorValue value in values)
            {
                this.phone.Write(SensorKey(value.Type), value.Value.ToString(CultureInfo.InvariantCulture));
            }
        }

        private static string SensorKey(EnumAmbientLightSensorValue type)
        {
            return "papi.als." + type.ToString().ToLowerInvariant();
        }

        /// <summary>
        /// The memory card test: papi.mmc.result, READ_OK, READ_FAIL or NO_CARD (no card without a value).
        /// </summary>
        public void RunMmcTest(int drive, EnumCardDriveType driveType, out EnumMmcTestResult result)
        {
            var value = this.phone.Read("papi.mmc.result");
            result = string.IsNullOrEmpty(value) ? EnumMmcTestResult.NO_CARD
                : (EnumMmcTestResult)Enum.Parse(typeof(EnumMmcTestResult), value.Trim(), true);
        }

        /// <summary>
        /// The status of the SIM in the slot: papi.sim1.status (internal slot) or papi.sim2.status
        /// (second slot), OK or FAIL; a slot without a value is not available on the product.
        /// </summary>
        public EnumDualSimStatus GetDualSimStatus2(EnumSimSlot simSlot, EnumSimIfType simIfType)
        {
            var value = this.phone.Read(simSlot == EnumSimSlot.EnumSimSlot_INTERNAL ? "papi.sim1.status" : "papi.sim2.status");
            if (string.IsNullOrEmpty(value))
            {
                throw new COMException("The SIM slot is not available.", SimSlotNotAvailable);
            }

            return (EnumDualSimStatus)Enum.Parse(typeof(EnumDualSimStatus), "EnumDualSimStatus_" + value.Trim(), true);
        }

        private sealed partial class SensorValues : AmbientLightSensorValues
        {
            private readonly List<IAmbientLightSensorValue> values = new List<IAmbientLightSensorValue>();

            public void AddValue(EnumAmbientLightSensorValue type, int value)
            {
                this.values.Add(new SensorValue { Type = type, Value = value });
            }

            public IEnumerator GetEnumerator()
            {
                return this.values.GetEnumerator();
            }
        }

        private sealed class SensorValue : AmbientLightSensorValue
        {
            public EnumAmbientLightSensorValue Type { get; set; }

            public int Value { get; set; }
        }
    }
}
