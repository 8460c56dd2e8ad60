#region Using Directives

using System;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Chi.Product.Charging;

#endregion

namespace Nokia.CareSuite.PlugIns.ChiChargingTest
{
    /// <summary>
    /// Interface for Chi Charging Test Model. Implemented in
    /// Model layer, used from presenter layer when
    /// test case wants to inform events in test development, eg.
    /// start or end of test, or occurred error
    /// </summary>
    public interface IChiChargingTestModel
    {
        /// <summary>
        /// Error occurred event handler
        /// </summary>
        event EventHandler<ChiChargingErrorEventArgs> ErrorOccured;

        /// <summary>
        /// Test state changed event handler
        /// </summary>
        event EventHandler<ChiTestStateChangedEventArgs> ChiTestStateChanged;

        /// <summary>
        /// Charging status changed event handler 
        /// </summary>
        event EventHandler<ChiChargingStatusChangedEventArgs> ChargingStatusChanged;

        /// <summary>
        /// Activates ChargingTest
        /// </summary>
        void Activate();

        /// <summary>
        /// Deactivates ChargingTest
        /// </summary>
        void Deactivate();

        /// <summary>
        /// Starts the USB mode test of the plugin
        /// </summary>
        void StartUsbTest();

        /// <summary>
        /// Starts the wireless mode test of the plugin
        /// </summary>
        void StartWirelessTest();

        /// <summary>
        /// Stops the test
        /// </summary>
        void StopTest();

        /// <summary>
        /// Reads battery status of device
        /// </summary>
        /// <returns>Battery status</returns>
        BatteryStatus ReadBatteryStatus();
    }
}
