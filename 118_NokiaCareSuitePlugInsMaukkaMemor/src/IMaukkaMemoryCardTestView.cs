using System;
using System.Drawing;

namespace Nokia.CareSuite.PlugIns.MaukkaMemoryCardTest
{
    /// <summary>
    /// Memory card test view.
    /// </summary>
    public interface IMaukkaMemoryCardTestView
    {
        /// <summary>
        /// Set card presence status.
        /// </summary>
        /// <param name="text">Status text.</param>
        /// <param name="color">Status text color.</param>
        void SetCardPresence(string text, Color color);

        /// <summary>
        /// Set functional test status.
        /// </summary>
        /// <param name="text">Status text.</param>
        /// <param name="color">Status text color.</param>
        void SetFunctionalTest(string text, Color color);

        /// <summary>
        /// Set plugin name.
        /// </summary>
        /// <param name="name">Plugin name.</param>
        void SetPlugInName(String name);

        /// <summary>
        /// Set overview text.
        /// </summary>
        /// <param name="text">Text</param>
        void SetOverviewText(String text);

        /// <summary>
        /// Set header text.
        /// </summary>
        /// <param name="text">Text.</param>
        void SetHeaderText(String text);

        /// <summary>
        /// Set warning visible.
        /// </summary>
        /// <param name="visible">True if visible, false otherwise.</param>
        void SetWarningVisible(bool visible);

        /// <summary>
        /// Set warning text.
        /// </summary>
        /// <param name="text">Warning text.</param>
        void SetWarningText(String text);

        /// <summary>
        /// Enable/disable controls.
        /// </summary>
        /// <param name="enabled">True to enable, false to disable.</param>
        void EnableControls(bool enabled);
    }
}
