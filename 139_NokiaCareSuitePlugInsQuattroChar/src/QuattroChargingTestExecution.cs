/*
 * Wraps the device charging interface with the few operations the worker and model need. These are
 * switching USB or wireless charging, reading battery status, and sampling ADC channels. A sampled
 * channel with a nonzero status raises InvalidOperationException with the status name, which the
 * worker reports as an error. The constructor rejects a null interface, so every later call can
 * use it directly.
 */
using System;
using Nokia.Chi.Product.Charging;
using Nokia.RD.MessageAPI.SosTest.Tables;

namespace Nokia.CareSuite.PlugIns.QuattroChargingTest
{
    public class QuattroChargingTestExecution : IQuattroChargingTestExecution
    {
        /// <summary>
        /// Target voltage that is set before USB charging control is turned on; turning charging
        /// off does not change it.
        /// </summary>
        private const int UsbVoltageChargingLevel = 4250;

        private readonly IChiCharging charging;

        public QuattroChargingTestExecution(IChiCharging charging)
        {
            if (charging == null)
            {
                throw new ArgumentNullException("charging");
            }

            this.charging = charging;
        }

        public BatteryStatus ReadBatteryStatus()
        {
            return charging.GetBatteryStatus();
        }

        public int GetIBat()
        {
            // Takes the median of 10 samples from the IBAT channel; the worker reports it as
            // battery current.
            adcData test = charging.ReadAdcChannel(EmControlAdcLogicalChannel.EM_CONTROL_ADC_IBAT, 10);
            
            // A nonzero status means the read failed; the status is cast to TsTestStatus only to
            // name it in the message.
            if (test.Status != 0)
            {
                var errorMessage = "Invalid sending response: " + (TsTestStatus)test.Status;
                throw new InvalidOperationException(errorMessage);    
            }
           
            return test.Median;
        }

        public void SetUsbCharging(bool chargingOn)
        {
            if (chargingOn)
            {
                charging.SetChargingTargetVoltage(UsbVoltageChargingLevel);
                charging.UsbChargingControlOn();
            }
            else
            {
                charging.UsbChargingControlOff();
            }
        }

        /// <summary>
        /// Returns the device's result for the on or off call unchanged; the worker treats false
        /// from the on call as an unrecognised charger.
        /// </summary>
        public bool SetWirelessCharging(bool chargingOn)
        {
            bool chargingControlStatus = chargingOn ? charging.WirelessChargingControlOn() : charging.WirelessChargingControlOff();

            return chargingControlStatus;
        }

        public bool CheckIfWirelessChargerConnected()
        {
            adcData test = charging.ReadAdcChannel(EmControlAdcLogicalChannel.EM_CONTROL_ADC_WIRELESS_CHARGER_DETECT, 1);

            // Detection depends only on the read status being 0; the sampled value is not
            // inspected.
            return test.Status== 0;
        }

        public int ReadVChar()
        {
            // The median of 10 VCHAR samples is the value the worker compares against its
            // 6500..7500 window and the presenter shows in mV.
            adcData test = charging.ReadAdcChannel(EmControlAdcLogicalChannel.EM_CONTROL_ADC_VCHAR, 10);

            if (test.Status != 0)
            {
                var errorMessage = "Invalid sending response: " + (TsTestStatus)test.Status;
                throw new InvalidOperationException(errorMessage);
            }

            return test.Median;
        }
    }
}
