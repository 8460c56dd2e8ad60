/*
 * Stand-in for the hardware test part of the Product API (PAPI) of the Papi phones: the SIM status
 * and memory card tests, answered from the simulated phone of STANDIN_PHONE (stubs/README.md lists the keys). Only
 * the members that the code calls.
 */
namespace Nokia.ProductApi.HardwareTest
{
    using System;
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

    public interface ISimStatus
    {
    }

    public interface ISimStatus4 : ISimStatus
    {
        EnumDualSimStatus GetDualSimStatus2(EnumSimSlot simSlot, EnumSimIfType simIfType);
    }

    public interface IHardwareTest
    {
        object SimStatus { get; }

        object MmcTest { get; }
    }

    public interface IHardwareTest6 : IHardwareTest
    {
    }

    public interface HardwareTest : IHardwareTest6
    {
    }

    internal sealed class HardwareTestClass : HardwareTest, ISimStatus4, IMmcTest3
    {
        /// <summary>HRESULT of the real library for a SIM slot that the product doesn't have.</summary>
        private const int SimSlotNotAvailable = unchecked((int)0x840F0C04);

        private readonly PapiPhone phone;

        public HardwareTestClass(PapiPhone phone)
        {
            this.phone = phone;
        }

        public object SimStatus
        {
            get { return this; }
        }

        public object MmcTest
        {
            get { return this; }
        }

        public EnumCardTestTypes TestType { get; set; }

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
    }
}
