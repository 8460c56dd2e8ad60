using System;

namespace Nokia.CareSuite.PlugIns.ChiDualSimTest {
    /// <summary>
    /// Public interface to Chi SimTest model
    /// </summary>
    public interface IChiDualSimTestModel {
        /// <summary>
        /// Event emitted when plaginStart operation is completed
        /// </summary>
        event EventHandler<EventArgs> PlugInStarted;
        
        /// <summary>
        /// Event emitted when plaginStop operation is completed
        /// </summary>
        event EventHandler<ErrorEventArgs> PlugInStopped;

        /// <summary>
        /// Event emitted when ChiDualSimTestModel has encountered an error.
        /// EventHandler has the error text plus when the error happened.
        /// </summary>
        event EventHandler<ErrorEventArgs> ErrorOccurred;

        /// <summary>
        /// Activate plugin feature, that is, perform start operations
        /// </summary>
        void Activate();

        /// <summary>
        /// Deactivate plugin feature, ie. perform stop operations
        /// </summary>
        void Deactivate();

        /// <summary>
        /// Method for Read SIM test status from product.
        /// </summary>
        /// <param name="slot"> X- slot 0 = Left (primary) / slot 1 = Right (secondary) SIM card slot</param>
        /// <returns>Text indicating success or failure</returns>
        string ReadSimTestStatus(int slot);

        /// <summary>
        /// Method for Read SIM presence status from product.
        /// </summary>
        /// <param name="slot"> X- slot 0 = Left (primary) / slot 1 = Right (secondary) SIM card slot</param>
        /// <returns>Text indicating success or failure</returns>
        string ReadSimPresenceStatus(int slot);
    }
}
