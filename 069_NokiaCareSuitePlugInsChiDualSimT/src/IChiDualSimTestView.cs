namespace Nokia.CareSuite.PlugIns.ChiDualSimTest {

    using System.ComponentModel;

    /// <summary>
    /// Defines view methods to be implemented by related presenter class
    /// </summary>
    public interface IChiDualSimTestView : ISynchronizeInvoke {
        
        /// <summary>
        /// Sets the name of the plug in.
        /// </summary>
        /// <param name="name">Plug in name</param>
        void SetPlugInName(string name);

        /// <summary>
        /// Sets the overview text.
        /// </summary>
        /// <param name="text">Overview text</param>
        void SetOverviewText(string text);

        /// <summary>
        /// Sets the header text.
        /// </summary>
        /// <param name="text">Header text</param>
        void SetHeaderText(string text);

        /// <summary>
        /// Shows or hides sim test status indicator
        /// </summary>
        /// <param name="visible">If true, sim test status indicator is displayed</param>
        void SetSimVisible(bool visible);

        /// <summary>
        /// Shows or hides warning symbol
        /// </summary>
        /// <param name="visible">If true, symbol is visible</param>
        void SetWarningVisible(bool visible);

        /// <summary>
        /// Sets the warning text.
        /// </summary>
        /// <param name="text">Warning text</param>
        void SetWarningText(string text);

        /// <summary>
        /// Sets the status text of sim test.
        /// </summary>
        /// <param name="status">Status to display</param>
        /// <param name="slot"> X- slot 0 = Left (primary) / slot 1 = Right (secondary) SIM card slot</param>
        void SetSimTestStatus(string status, int slot);

        /// <summary>
        /// Sets the status text of sim presence.
        /// </summary>
        /// <param name="status">Status to display</param>
        /// <param name="slot"> X- slot 0 = Left (primary) / slot 1 = Right (secondary) SIM card slot</param>
        void SetSimPresenceStatus(string status, int slot);

        /// <summary>
        /// Sets the Read-button text.
        /// </summary>
        /// <param name="text">Text to set</param>
        void SetReadButtonText(string text);

        /// <summary>
        /// Enables/Disables Read-button.
        /// </summary>
        /// <param name="enabledStatus">True if button enabled</param>
        void SetReadButtonEnabled(bool enabledStatus);
    }
}
