namespace Nokia.CareSuite.PlugIns.BraretixAudioInputTest {
    using System;

    /// <summary>
    /// Interface of the audio input loop test view, as the model drives it.
    /// </summary>
    public interface IBraretixAudioInputTestView {
        /// <summary>
        /// Occurs when the user starts an audio loop.
        /// </summary>
        event EventHandler<AudioLoopEventHandlerArgs> StartsAudioLoop;

        /// <summary>
        /// Gets or sets the selected audio loop.
        /// </summary>
        BraretixAudioLoop SelectedAudioLoop { get; set; }

        /// <summary>
        /// Shows the status of the AV plug.
        /// </summary>
        /// <param name="status">The status text.</param>
        void SetAvPresenceStatus(string status);

        /// <summary>
        /// Enables or disables the controls.
        /// </summary>
        /// <param name="enabled">if set to <c>true</c> the controls are enabled.</param>
        void EnableControls(bool enabled);

        /// <summary>
        /// Enables or disables the stop button.
        /// </summary>
        /// <param name="enabled">if set to <c>true</c> the button is enabled.</param>
        void EnableStopButton(bool enabled);

        /// <summary>
        /// Sets the warning visible.
        /// </summary>
        /// <param name="visible">if set to <c>true</c> the warning is visible.</param>
        void SetWarningVisible(bool visible);

        /// <summary>
        /// Sets the warning text.
        /// </summary>
        /// <param name="text">The text.</param>
        void SetWarningText(string text);
    }
}
