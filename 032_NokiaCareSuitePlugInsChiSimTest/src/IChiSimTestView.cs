using System.ComponentModel;


namespace Nokia.CareSuite.PlugIns.ChiSimTest
{
    /// <summary>
    /// Represents the CHI SIM Test (SIM Tester) View.
    /// </summary>
    public interface IChiSimTestView : ISynchronizeInvoke
    {
        /// <summary>
        /// Sets the name of the plug in.
        /// </summary>
        /// <param name="name">The name.</param>
        void SetPlugInName(string name);

        /// <summary>
        /// Sets the overview text.
        /// </summary>
        /// <param name="text">The text.</param>
        void SetOverviewText(string text);

        /// <summary>
        /// Sets the header text.
        /// </summary>
        /// <param name="text">The text.</param>
        void SetHeaderText(string text);

        /// <summary>
        /// Sets the visibility of the box that displays SIM test and SIM presence status.
        /// </summary>
        /// <param name="visible">If set to <c>true</c> box is visible.</param>
        void SetSimVisible(bool visible);

        /// <summary>
        /// Sets the visibility of the label that displays warning.
        /// </summary>
        /// <param name="visible">If set to <c>true</c> label is visible.</param>
        void SetWarningVisible(bool visible);

        /// <summary>
        /// Sets the warning text.
        /// </summary>
        /// <param name="text">The text.</param>
        void SetWarningText(string text);

        /// <summary>
        /// Sets the SIM test status.
        /// </summary>
        /// <param name="status">The status.</param>
        void SetSimTestStatus(string status);

        /// <summary>
        /// Sets the SIM presence status.
        /// </summary>
        /// <param name="status">The status.</param>
        void SetSimPresenceStatus(string status);

        /// <summary>
        /// Sets the read button text.
        /// </summary>
        /// <param name="text">The text.</param>
        void SetReadButtonText(string text);
    }
}
