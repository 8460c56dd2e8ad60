/*
 * Declares the model the presenter drives: Activate and Deactivate, starting a USB or wireless
 * test, stopping it, and reading battery status. Start and stop return nothing, so their outcome
 * reaches callers only through the three events.
 */
#region Using Directives

using System;
using Nokia.CareSuite.ProductAdaptation;

#endregion

namespace Nokia.CareSuite.PlugIns.QuattroChargingTest
{
    public interface IQuattroChargingTestModel
    {
        event EventHandler<QuattroChargingErrorEventArgs> ErrorOccurred;
        event EventHandler<ChiTestStateChangedEventArgs> ChiTestStateChanged;
        event EventHandler<QuattroChargingStatusChangedEventArgs> ChargingStatusChanged;
        void Activate();
        void Deactivate();
        void StartUsbTest();
        void StartWirelessTest();
        void StopTest();
        Nokia.Chi.Product.Charging.BatteryStatus ReadBatteryStatus();
    }
}
