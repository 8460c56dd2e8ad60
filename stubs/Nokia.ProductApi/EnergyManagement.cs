/*
 * Stand-in for the energy management part of the Product API (PAPI) of the Papi phones: charger
 * status, battery bars and the battery (DBI) condition of the test server, answered from the
 * simulated phone of STANDIN_PHONE (stubs/README.md lists the keys). Only the members that the
 * code calls.
 */
namespace Nokia.ProductApi.EnergyManagement
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    public enum EnumEmStatus
    {
        EM_Status_Ok = 0,
        EM_Status_Fail = 1,
    }

    public enum EnumEmTestStatus
    {
        EM_ETStatus_Ok = 0,
        EM_ETStatus_Fail = 1,
    }

    public enum EnumEmControlAction
    {
        EM_ECAction_DBI_ChargingCountReset = 0,
    }

    public enum EnumEmControlTarget
    {
        EM_ECTarget_DBI = 0,
    }

    public enum EnumEmBatteryMeasurementType
    {
        Capacity = 0,
        ChargingCycle = 1,
    }

    public interface IBatteryMeasurement
    {
        EnumEmBatteryMeasurementType MeasurementType { get; }

        int Year { get; }

        int Month { get; }

        int Day { get; }

        int Hour { get; }

        int Minute { get; }

        int Capacity { get; }

        int Info0 { get; }
    }

    public interface IBatteryMeasurements : IEnumerable
    {
        EnumEmTestStatus Status { get; }

        int CurrentCapacity { get; }

        int ChargingCycles { get; }

        int Count { get; }
    }

    public interface IControlParam
    {
        EnumEmControlAction ControlAction { get; set; }
    }

    public interface IControlParams
    {
        EnumEmControlTarget ControlTarget { get; set; }

        void Add(IControlParam controlParam);
    }

    public interface IEnergyManagementApeTestServer
    {
    }

    public interface IEnergyManagementApeTestServer2 : IEnergyManagementApeTestServer
    {
        IBatteryMeasurements ReadDbiBatteryCondition();

        IControlParam CreateControlParam();

        IControlParams CreateControlParams();

        EnumEmStatus ControlEnergyManagementFunctions(IControlParams controlParams);
    }

    public interface IEnergyManagement4 : IEnergyManagement
    {
        object EnergyManagementApeTestServer { get; }
    }

    public enum EnumEnergyManagementChargerStatus
    {
        taEnergyManagementChargerStatusUnknown = 0,
        taEnergyManagementChargerStatusNotCharging = 1,
        taEnergyManagementChargerStatusCharging = 2,
        taEnergyManagementChargerStatusError = 3,
        ChargerStatusUnknown = taEnergyManagementChargerStatusUnknown,
        ChargerDisconnected = taEnergyManagementChargerStatusNotCharging,
        ChargerConnected = taEnergyManagementChargerStatusCharging,
        ChargerError = taEnergyManagementChargerStatusError,
        DEVICE_CHARGING_OFF = taEnergyManagementChargerStatusNotCharging,
        DEVICE_CHARGING_ON = taEnergyManagementChargerStatusCharging,
    }

    public struct BatteryBar
    {
        public int Maximum;

        public int Remaining;
    }

    public interface IEnergyManagementCharging
    {
    }

    public interface IEnergyManagementCharging5 : IEnergyManagementCharging
    {
        BatteryBar GetBatteryBar();

        EnumEnergyManagementChargerStatus GetChargerStatus();
    }

    public interface IEnergyManagement
    {
        object EnergyManagementCharging { get; }
    }

    public interface EnergyManagement : IEnergyManagement4
    {
    }

    internal sealed class EnergyManagementClass : EnergyManagement, IEnergyManagementCharging5, IEnergyManagementApeTestServer2
    {
        private readonly PapiPhone phone;

        public EnergyManagementClass(PapiPhone phone)
        {
            this.phone = phone;
        }

        public object EnergyManagementCharging
        {
            get { return this; }
        }

        public object EnergyManagementApeTestServer
        {
            get { return this; }
        }

        /// <summary>
        /// The battery (DBI) condition: papi.dbi.capacity (mAh) and papi.dbi.chargingcycles; the
        /// test fails for a battery without them. The phone keeps no measurement history.
        /// </summary>
        public IBatteryMeasurements ReadDbiBatteryCondition()
        {
            var capacity = this.phone.Read("papi.dbi.capacity");
            var cycles = this.phone.Read("papi.dbi.chargingcycles");
            if (string.IsNullOrEmpty(capacity) || string.IsNullOrEmpty(cycles))
            {
                return new BatteryMeasurements { Status = EnumEmTestStatus.EM_ETStatus_Fail };
            }

            return new BatteryMeasurements { CurrentCapacity = int.Parse(capacity), ChargingCycles = int.Parse(cycles) };
        }

        public IControlParam CreateControlParam()
        {
            return new ControlParam();
        }

        public IControlParams CreateControlParams()
        {
            return new ControlParams();
        }

        /// <summary>The DBI charging count reset sets papi.dbi.chargingcycles to 0.</summary>
        public EnumEmStatus ControlEnergyManagementFunctions(IControlParams controlParams)
        {
            var parameters = (ControlParams)controlParams;
            if (parameters.ControlTarget != EnumEmControlTarget.EM_ECTarget_DBI || string.IsNullOrEmpty(this.phone.Read("papi.dbi.chargingcycles")))
            {
                return EnumEmStatus.EM_Status_Fail;
            }

            foreach (var parameter in parameters.Items)
            {
                if (parameter.ControlAction == EnumEmControlAction.EM_ECAction_DBI_ChargingCountReset)
                {
                    this.phone.Write("papi.dbi.chargingcycles", "0");
                }
            }

            return EnumEmStatus.EM_Status_Ok;
        }

        /// <summary>Battery bars: papi.battery.bars (remaining) of papi.battery.maxbars.</summary>
        public BatteryBar GetBatteryBar()
        {
            return new BatteryBar
            {
                Maximum = int.Parse(this.ReadRequired("papi.battery.maxbars")),
                Remaining = int.Parse(this.ReadRequired("papi.battery.bars")),
            };
        }

        /// <summary>Charger status: papi.charger, Charging or NotCharging (unknown without a value).</summary>
        public EnumEnergyManagementChargerStatus GetChargerStatus()
        {
            var value = this.phone.Read("papi.charger");
            EnumEnergyManagementChargerStatus status;
            return !string.IsNullOrEmpty(value) && Enum.TryParse("taEnergyManagementChargerStatus" + value.Trim(), true, out status)
                ? status : EnumEnergyManagementChargerStatus.taEnergyManagementChargerStatusUnknown;
        }

        private string ReadRequired(string key)
        {
            var value = this.phone.Read(key);
            if (string.IsNullOrEmpty(value))
            {
                throw new COMException("The battery information is not available.", unchecked((int)0x80004005));
            }

            return value;
        }
    }

    internal sealed class BatteryMeasurements : IBatteryMeasurements
    {
        public EnumEmTestStatus Status { get; set; }

        public int CurrentCapacity { get; set; }

        public int ChargingCycles { get; set; }

        public int Count
        {
            get { return 0; }
        }

        public IEnumerator GetEnumerator()
        {
            return new IBatteryMeasurement[0].GetEnumerator();
        }
    }

    internal sealed class ControlParam : IControlParam
    {
        public EnumEmControlAction ControlAction { get; set; }
    }

    internal sealed class ControlParams : IControlParams
    {
        public readonly List<IControlParam> Items = new List<IControlParam>();

        public EnumEmControlTarget ControlTarget { get; set; }

        public void Add(IControlParam controlParam)
        {
            this.Items.Add(controlParam);
        }
    }
}
