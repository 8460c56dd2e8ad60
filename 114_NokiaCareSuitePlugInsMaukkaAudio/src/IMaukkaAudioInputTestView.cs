namespace Nokia.CareSuite.PlugIns.MaukkaAudioInputTest
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Loop types in Maukka audio loopback.
    /// </summary>
    public enum MaukkaAudioLoop
    {
        /// <summary>
        /// Headset microphone to IHF.
        /// </summary>
        HeadsetInIhfOut,

        /// <summary>
        /// Headset microphone to headset earpiece.
        /// </summary>
        HeadsetInEarOut,

        /// <summary>
        /// Phone microphone to headset earpiece.
        /// </summary>
        PhoneInEarOut,

        /// <summary>
        /// Loopback off.
        /// </summary>
        LoopbackOff
    }

    /// <summary>
    /// Status of Maukka earphone.
    /// </summary>
    public enum MaukkaEarphoneStatus
    {
        /// <summary>
        /// No earphone in the jack.
        /// </summary>
        PlugOut = 0,

        /// <summary>
        /// Earphone plugged to the jack.
        /// </summary>
        EarphoneIn = 1,

        /// <summary>
        /// Earphone microphone in.
        /// </summary>
        MicrophoneIn = 2,

        /// <summary>
        /// Hook key is pressed.
        /// </summary>
        HookKeyPress = 3
    }

    /// <summary>
    /// Result of a Maukka earphone test.
    /// </summary>
    public enum MaukkaTestStatus
    {
        /// <summary>
        /// Test has successful result.
        /// </summary>
        Ok,

        /// <summary>
        /// Test has failure result.
        /// </summary>
        Error
    }

    /// <summary>
    /// Interface for Maukka audio input test view.
    /// </summary>
    public interface IMaukkaAudioInputTestView
    {
        /// <summary>
        /// Gets or sets the audio loop selection.
        /// </summary>
        MaukkaAudioLoop SelectedAudioLoop { get; set; }

        /// <summary>
        /// Sets the plug-in name.
        /// </summary>
        /// <param name="name">Plug-in name.</param>
        void SetPlugInName(string name);

        /// <summary>
        /// Sets the plug-in overview text.
        /// </summary>
        /// <param name="text">Overview text.</param>
        void SetOverviewText(string text);

        /// <summary>
        /// Sets the header text.
        /// </summary>
        /// <param name="text">Header text.</param>
        void SetHeaderText(string text);

        /// <summary>
        /// Sets the warning visibility.
        /// </summary>
        /// <param name="visible">Is warning visible.</param>
        void SetWarningVisible(bool visible);

        /// <summary>
        /// Sets the warning text.
        /// </summary>
        /// <param name="text">Warning text.</param>
        void SetWarningText(string text);

        /// <summary>
        /// Controls the enabled state of controls.
        /// </summary>
        /// <param name="enabled">Is enabled.</param>
        void EnableControls(bool enabled);
    }
}
