using System;
using System.ComponentModel;

namespace Nokia.CareSuite.PlugIns.ChiMemoryCardTest
{
    /// <summary>
    /// Memory card test plugin view interface.
    /// </summary>
    public interface IChiMemoryCardTestView : ISynchronizeInvoke
    {
        /// <summary>
        /// Activated event.
        /// </summary>
        event EventHandler Activated;

        /// <summary>
        /// Deactivated event.
        /// </summary>
        event EventHandler Deactivated;

        /// <summary>
        /// ReadStatusClicked event. Is fired when the read button is clicked.
        /// </summary>
        event EventHandler ReadStatusClicked;

        /// <summary>
        /// Set Plug-in name.
        /// </summary>
        /// <param name="name">New name</param>
        void SetPlugInName(String name);

        /// <summary>
        /// Set overview text
        /// </summary>
        /// <param name="text">New text</param>
        void SetOverviewText(String text);

        /// <summary>
        /// Set Overview section header text
        /// </summary>
        /// <param name="text">Header text</param>
        void SetHeaderText(String text);

        /// <summary>
        /// Set the Memory Card components visiblity.
        /// </summary>
        /// <param name="visible">Visibility</param>
        void SetMemoryCardVisible(Boolean visible);

        /// <summary>
        /// Set warning box visibility
        /// </summary>
        /// <param name="visible">true if visible</param>
        void SetWarningVisible(Boolean visible);

        /// <summary>
        /// Set warning text.
        /// </summary>
        /// <param name="text">New text</param>
        void SetWarningText(String text);

        /// <summary>
        /// Set memory card test status
        /// </summary>
        /// <param name="status">Status</param>
        void SetMemoryCardTestStatus(String status);

        /// <summary>
        /// Set memory card switch check status
        /// </summary>
        /// <param name="status">Status</param>
        void SetMemoryCardSwitchStatus(String status);

        /// <summary>
        /// Set "Read" button text
        /// </summary>
        /// <param name="text">Text</param>
        void SetReadButtonText(String text);
    }
}
