/*
 * Declares charging operations: reading battery status, IBat and VChar, switching USB or wireless
 * charging, and detecting a wireless charger.
 */
#region Using Directives

using Nokia.Chi.Product.Charging;

#endregion

namespace Nokia.CareSuite.PlugIns.QuattroChargingTest
{
    public interface IQuattroChargingTestExecution
    {
        BatteryStatus ReadBatteryStatus();
        int GetIBat();
        void SetUsbCharging(bool chargingOn);
        bool SetWirelessCharging(bool chargingOn);
        bool CheckIfWirelessChargerConnected();
        int ReadVChar();
    }
}
