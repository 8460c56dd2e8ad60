#region Using Directives

using Nokia.Chi.Product.Charging;

#endregion

namespace Nokia.CareSuite.PlugIns.ChiChargingTest
{
    /// <summary>
    /// Interface for Chi Charging Test Execution. Implemented in
    /// Model layer, used from Presenter layer to communicate with
    /// UI.
    /// </summary>
    public interface IChiChargingTestExecution
    {
        /// <summary>
        /// Reads battery status of device
        /// </summary>
        /// <returns>Battery status</returns>
        BatteryStatus ReadBatteryStatus();

        /// <summary>
        /// Acquires IBat with the given Charging mode
        /// </summary>
        /// <param name="chargingMode">Charging mode used in acquiring IBat</param>
        /// <returns>Result achieved on IBat test</returns>
        int GetIBat(ChiChargingMode chargingMode);

        /// <summary>
        /// Sets the charging according to given parameter
        /// </summary>
        /// <param name="chargingOn">True if charging is on, false if charging is off</param>
        void SetUsbCharging(bool chargingOn);

        /// <summary>
        /// Sets the wireless charging according to given parameter
        /// </summary>
        /// <param name="chargingOn">True if charging is on, false if charging is off</param>
        void SetWirelessCharging(bool chargingOn);

        /// <summary>
        /// Reads the wireless charger connection from the phone
        /// </summary>
        /// <returns>True if the wireless charger is connected to the phone, otherwise false.</returns>
        bool CheckIfWirelessChargerConnected();

        /// <summary>
        /// Read voltage (in millivolts) from a phone's internal battery
        /// </summary>
        /// <returns>Result achieved in VChar test</returns>
        int ReadVChar();
    }
}
