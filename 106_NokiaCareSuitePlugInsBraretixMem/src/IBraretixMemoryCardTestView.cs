using System;
using System.ComponentModel;

namespace Nokia.CareSuite.PlugIns.BraretixMemoryCardTest
{
    /// <summary>
    /// The interface for plug-in users GUI.
    /// </summary>
    public interface IBraretixMemoryCardTestView : ISynchronizeInvoke
    {
        /// <summary>
        /// Sender is button
        /// This event is raised when user wants to read switch status.
        /// </summary>
        event EventHandler ReadStatusClicked;

        /// <summary>
        /// Sets the plug-in's name.
        /// </summary>
        /// <param name="name">Plug-In name</param>
        void SetPlugInName(string name);

        /// <summary>
        /// Sets the overview text.
        /// </summary>
        /// <param name="text">Text to be set to overview label</param>
        void SetOverviewText(string text);

        /// <summary>
        /// Sets the header text.
        /// </summary>
        /// <param name="text">Text to be set to header label</param>
        void SetHeaderText(string text);

        /// <summary>
        /// Sets whether memory status is visible.
        /// </summary>
        /// <param name="visible">Boolean which indicates if memory status is visible</param>
        void SetMemoryCardVisible(bool visible);

        /// <summary>
        /// Sets whether warning is visible.
        /// </summary>
        /// <param name="visible">Boolean which indicates if warning is visible</param>
        void SetWarningVisible(bool visible);

        /// <summary>
        /// Sets the warning text.
        /// </summary>
        /// <param name="text">Text to set to warning label</param>
        void SetWarningText(string text);

        /// <summary>
        /// Sets memory card tester status.
        /// </summary>
        /// <param name="status"> Memory card tester status</param>
        void SetMemoryCardTestStatus(string status);

        /// <summary>
        /// Sets memory card switch status.
        /// </summary>
        void SetMemoryCardSwitchStatus(string status);

        /// <summary>
        /// Sets the read button text.
        /// </summary>
        /// <param name="text">Text to be set for read button</param>
        void SetReadButtonText(string text);
    }
}
