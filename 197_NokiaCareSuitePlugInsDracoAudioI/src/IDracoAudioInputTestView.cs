namespace Nokia.CareSuite.PlugIns.DracoAudioInputTest
{
    /// <summary>
    /// The microphone loopback options available in UI
    /// </summary>
    public enum MicrophoneLoopback
    {
        /// <summary>
        /// Loopback in internal microphone out to av
        /// </summary>
        PhoneInAVOut,

        /// <summary>
        /// Loopback in av microphone out to internal left speaker
        /// </summary>
        AVInPhoneOut
    }

    /// <summary>
        /// Public Interface to control DracoAudioInputTest View.
        /// </summary>
        public interface IDracoAudioInputTestView
        {
            /// <summary>
            /// Sets the name of the plug in.
            /// </summary>
            /// <param name="name">The name of the plug in.</param>
            void SetPlugInName(string name);

            /// <summary>
            /// Sets the text to Overview section.
            /// </summary>
            /// <param name="text">The text to be shown.</param>
            void SetOverviewText(string text);

            /// <summary>
            /// Sets the header text.
            /// </summary>
            /// <param name="text">The text.</param>
            void SetHeaderText(string text);

            /// <summary>
            /// Sets the warning visible.
            /// </summary>
            /// <param name="visible">if set to <c>true</c> [visible].</param>
            void SetWarningVisible(bool visible);

            /// <summary>
            /// Sets the warning text.
            /// </summary>
            /// <param name="text">The text.</param>
            void SetWarningText(string text);

            /// <summary>
            /// Sets the info text.
            /// </summary>
            /// <param name="text">The text.</param>
            void SetInfoText(string text);

            /// <summary>
            /// Gets the selected microphone option.
            /// </summary>
            /// <returns>The selected microphone loopback.</returns>
            MicrophoneLoopback SelectedMicrophone();

            /// <summary>
            /// Enables or disables the controls.
            /// </summary>
            /// <param name="enabled">if set to <c>true</c> [enabled].</param>
            void EnableControls(bool enabled);

            /// <summary>
            /// Enables or disables the start button.
            /// </summary>
            /// <param name="enabled">if set to <c>true</c> [enabled].</param>
            void EnableStartButton(bool enabled);

            /// <summary>
            /// Enables or disables the stop button.
            /// </summary>
            /// <param name="enabled">if set to <c>true</c> [enabled].</param>
            void EnableStopButton(bool enabled);
        }
}
