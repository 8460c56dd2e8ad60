using System.Collections.ObjectModel;

namespace Nokia.CareSuite.PlugIns.ChiLightTest
{
    /// <summary>
    /// LightTest plugin view interface
    /// </summary>
    public interface IChiLightTestView
    {
        #region Text updates
        /// <summary>
        /// Sets the plug-in title to the user interface.
        /// </summary>
        /// <param name="name">title</param>
        void SetPlugInName(string name);
        
        /// <summary>
        /// Set the overview text shown on Overview tab
        /// </summary>
        /// <param name="text">Overview text</param>
        void SetOverviewText(string text);

        /// <summary>
        /// Set the header text shown on Channels and Camera tabs
        /// </summary>
        /// <param name="text">Header text</param>
        void SetHeaderText(string text);

        /// <summary>
        /// Set the channel test instruction text shown on Channels tab
        /// </summary>
        /// <param name="text">Lights test instruction</param>
        void SetLightsTestInstruction(string text);

        /// <summary>
        /// Set the flash test instruction shown on Camera Test tab
        /// </summary>
        /// <param name="text">Camera instruction</param>
        void SetFlashTestInstruction(string text);

        /// <summary>
        /// Set the Channels tab note text. Note text tells the user how to test lights one by one.
        /// </summary>
        /// <param name="text">Note</param>
        void SetChannelsNote(string text);
        #endregion Text updates

        #region Layout updates
        /// <summary>
        /// Enable UI controls.
        /// </summary>
        void EnableControls();

        /// <summary>
        /// Disable UI controls.
        /// </summary>
        void DisableControls();

        /// <summary>
        /// UI warnings are set visible.
        /// </summary>
        /// <param name="visible">Is warning visible</param>
        void SetWarningVisible(bool visible);
        #endregion Layout updates

        #region State updates
        /// <summary>
        /// Set warning text
        /// </summary>
        /// <param name="text">Warning text to display</param>
        void SetWarningText(string text);

        /// <summary>
        /// Displays error message to the user.
        /// </summary>
        /// <param name="errorMessage">Message to show</param>
        void SetErrorMessage(string errorMessage);

        /// <summary>
        /// Clear channel list (Channels tab) 
        /// </summary>
        void ClearChannelsList();

        /// <summary>
        /// Selected channels to show UI
        /// </summary>
        /// <param name="channels">Channels to show</param>
        void SetChannelsList(ReadOnlyCollection<LightChannel> channels);

        /// <summary>
        /// Get selected channels from UI
        /// </summary>
        /// <returns>Selected channels</returns>
        ReadOnlyCollection<LightChannel> SelectedChannels();
        #endregion State updates

        /// <summary>
        /// Set soft keys status
        /// </summary>
        /// <param name="keyBack">KeyBack status</param>
        /// <param name="keyWindows">KeyWindows status</param>
        /// <param name="keySearch">KeySearch status</param>
        void SetSoftKeysStatus(bool keyBack, bool keyWindows, bool keySearch);
    }
}
