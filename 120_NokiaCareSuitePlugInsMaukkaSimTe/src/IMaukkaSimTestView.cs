using System.Drawing;

namespace Nokia.CareSuite.PlugIns.MaukkaSimTest
{
    /// <summary>
    /// The Maukka View interface class.
    /// </summary>
    public interface IMaukkaSimTestView
    {
        /// <summary>
        /// Sets the plug in name.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        void SetPlugInName(string name);

        /// <summary>
        /// Sets the overview text.
        /// </summary>
        /// <param name="text">
        /// The text.
        /// </param>
        void SetOverviewText(string text);

        /// <summary>
        /// Sets the header text.
        /// </summary>
        /// <param name="text">
        /// Text to display.
        /// </param>
        void SetHeaderText(string text);

        /// <summary>
        /// Sets the warning visible.
        /// </summary>
        /// <param name="visible">
        /// Visible.
        /// </param>
        void SetWarningVisible(bool visible);

        /// <summary>
        /// Sets the warning text.
        /// </summary>
        /// <param name="text">
        /// Text.
        /// </param>
        void SetWarningText(string text);

        /// <summary>
        /// Enables controls.
        /// </summary>
        /// <param name="enabled">
        /// Enabled value.
        /// </param>
        void EnableControls(bool enabled);

        /// <summary>
        /// Sets Sim1 status and color.
        /// </summary>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <param name="color">
        /// The color.
        /// </param>
        void SetSim1Status(string status, Color color);

        /// <summary>
        /// Sets Sim2 status and color.
        /// </summary>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <param name="color">
        /// The color.
        /// </param>
        void SetSim2Status(string status, Color color);
    }
}
