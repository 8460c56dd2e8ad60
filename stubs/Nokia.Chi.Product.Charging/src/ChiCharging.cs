/*
 * Stand-in for the Chi charging test library (Nokia.Chi.Product.Charging, which sends the energy
 * management test server messages to the phone): battery status, ADC readings and charging
 * control answer from and write to the simulated phone (STANDIN_PHONE, chi.* keys in
 * stubs/README.md) through FuseLib.ChiPhone.
 */
using System;
using FuseLib;
using Nokia.Chi.Connectivity;
using Nokia.RD.MessageAPI.SosTest.Tables;

namespace Nokia.Chi.Product.Charging
{
    /// <summary>Battery status of the product.</summary>
    public struct BatteryStatus
    {
        /// <summary>Battery voltage in mV.</summary>
        public int BatteryVoltage;
    }

    /// <summary>An ADC channel reading: status (0 = OK) and the median of the samples.</summary>
    public struct adcData
    {
        public int Status;
        public int Median;
    }

    /// <summary>
    /// Charging tests of a Chi product.
    /// </summary>
    public interface IChiCharging : IInitializable, IReleasable
    {
        BatteryStatus GetBatteryStatus();

        adcData ReadAdcChannel(EmControlAdcLogicalChannel channel, int samples);

        void SetChargingTargetVoltage(int voltage);

        void UsbChargingControlOn();

        void UsbChargingControlOff();

        bool WirelessChargingControlOn();

        bool WirelessChargingControlOff();
    }

    /// <summary>
    /// Charging tests of a Chi product on a Chi connection.
    /// </summary>
    public class ChiCharging : IChiCharging
    {
        private bool initialized;

        protected ChiCharging(IChiConnection chiConnection)
        {
            if (chiConnection == null)
            {
                throw new ArgumentNullException("chiConnection");
            }
        }

        /// <summary>
        /// Creates the charging tests on a Chi connection.
        /// </summary>
        [CLSCompliant(false)]
        public static IChiCharging CreateInstance(IChiConnection chiConnection)
        {
            return new ChiCharging(chiConnection);
        }

        public void Initialize()
        {
            ChiPhone.CheckConnected();
            initialized = true;
        }

        public void Release()
        {
            initialized = false;
        }

        public BatteryStatus GetBatteryStatus()
        {
            CheckInitialized();
            return new BatteryStatus { BatteryVoltage = ChiPhone.ReadInt("chi.battery.voltage") };
        }

        /// <summary>
        /// Reads an ADC channel (chi.adc.{channel number}); a channel the phone has no value of
        /// gives a failed status (1).
        /// </summary>
        public adcData ReadAdcChannel(EmControlAdcLogicalChannel channel, int samples)
        {
            CheckInitialized();
            ChiPhone.CheckConnected();
            string value = StandInPhone.Get("chi.adc." + (int)channel);
            return value == null ? new adcData { Status = 1 } : new adcData { Median = ChiPhone.ReadInt("chi.adc." + (int)channel) };
        }

        public void SetChargingTargetVoltage(int voltage)
        {
            CheckInitialized();
            ChiPhone.Write("chi.charging.targetvoltage", voltage);
        }

        public void UsbChargingControlOn()
        {
            CheckInitialized();
            ChiPhone.Write("chi.charging.usb", true);
        }

        public void UsbChargingControlOff()
        {
            CheckInitialized();
            ChiPhone.Write("chi.charging.usb", false);
        }

        /// <summary>
        /// Switches wireless charging on; true when the phone has a wireless charger (its detect
        /// channel, chi.adc.208, has a value).
        /// </summary>
        public bool WirelessChargingControlOn()
        {
            return WirelessChargingControl(true);
        }

        public bool WirelessChargingControlOff()
        {
            return WirelessChargingControl(false);
        }

        private bool WirelessChargingControl(bool on)
        {
            CheckInitialized();
            ChiPhone.Write("chi.charging.wireless", on);
            return StandInPhone.Get("chi.adc." + (int)EmControlAdcLogicalChannel.EM_CONTROL_ADC_WIRELESS_CHARGER_DETECT) != null;
        }

        private void CheckInitialized()
        {
            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }
        }
    }
}
