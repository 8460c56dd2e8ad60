/*
 * Stands in for the Chi Charging library (Nokia.Chi.Product.Charging), which the Chi plug-ins call and
 * which did not come with the code: the Chi copy of its Braretix twin's IBraretixCharging.cs (169_NokiaBraretixProductCharging), whose ISI
 * messages go through the Chi messaging to the simulated phone.
 */
using System;

namespace Nokia.Chi.Product.Charging
{
    /// <summary>
    /// Interface for the Charging module.
    /// </summary>
    public interface IChiCharging : IInitializable, IReleasable
    {
        /// <summary>
        /// Task execution configure timeout.
        /// </summary>
        long ConfigureTimeout { get; set; }

        /// <summary>
        /// Task execution response timeout.
        /// </summary>
        TimeSpan ResponseTimeout { get; set; }

        /// <summary>
        /// Sets the battery target charging voltage.
        /// </summary>
        /// <param name="voltage">The target voltage which should be set.</param>
        bool SetChargingTargetVoltage(int voltage);

        /// <summary>
        /// Sets the charging input current.
        /// </summary>
        /// <param name="inputCurrent">The input current which should be set.</param>
        bool SetChargingInputCurrent(int inputCurrent);

        /// <summary>
        /// Gets the battery voltage.
        /// </summary>
        /// <returns>Battery Voltage</returns>
        int GetBatteryVoltage();

        /// <summary>
        /// Get Battery Production Status
        /// </summary>
        /// <returns>BatteryStatus</returns>
        BatteryStatus GetBatteryStatus();

        /// <summary>
        /// Charges the device through usb.
        /// </summary>
        /// <returns>USB Charging ON</returns>
        bool UsbChargingControlOn();

        /// <summary>
        /// Stops charging the device through usb.
        /// </summary>
        /// <returns>USB Charging OFF</returns>
        bool UsbChargingControlOff();

        /// <summary>
        /// Charges the device through wireless charger.
        /// </summary>
        /// <returns>Wireless Charging ON</returns>
        bool WirelessChargingControlOn();

        /// <summary>
        /// Stops charging the device by wireless charger.
        /// </summary>
        /// <returns>Wireless Charging OFF</returns>
        bool WirelessChargingControlOff();

        /// <summary>
        /// Get Wireless Charger Sleeve Detection value.
        /// </summary>
        /// <returns>WLCStatus with Sleeve Detection Data</returns>
        /// this cmd expects to have TRUE as a response when return WLCSleeveStatus.SelfDiagStatus is 0
        WLCSleeveStatus WirelessChargerSleeveDetection(int maxSampleCount, uint timeout);

        /// <summary>
        /// SE Boost Voltage measurement
        /// </summary>
        /// <returns>EmBoostStatus with Em BoostMode Data</returns>
        EmBoostStatus EmControlBoostTest();

        /// <summary>
        /// Returns Raw ADC Result
        /// </summary>
        /// <param name="channelFlag">  Channel read. Possible values are defined below
        ///     in section 2.2.
        ///     WARNING : each time adc_read() is called, Random number generation
        ///     is disturbed (seed number is rewritten)</param>
        /// <returns>Raw ADC Result</returns>
        int EmControlAdcRead(byte channelFlag);

        /// <summary>
        /// Enable/Disable charging
        /// </summary>
        bool EmControlChargingEnable(bool bEnable);
    }
}
