namespace Nokia.CareSuite.PlugIns.ChiAudioOutputTest
{
    using System;

    /// <summary>
    /// Possible output channels.
    /// </summary>
    public enum Channel
    {
        /// <summary>
        /// No channel.
        /// </summary>
        None = 0,

        /// <summary>
        /// The speaker.
        /// </summary>
        Speaker = 1,

        /// <summary>
        /// The hands-free speaker.
        /// </summary>
        Ihf = 6,

        /// <summary>
        /// The headset.
        /// </summary>
        Headset = 12,
        
        /// <summary>
        /// The headset NAHJ.
        /// </summary>
        HeadsetNahj = 96
    }

    /// <summary>
    /// Possible frequency states.
    /// </summary>
    public enum Frequency
    {
        /// <summary>
        /// There is no frequency.
        /// </summary>
        None = 0,

        /// <summary>
        /// The first one.
        /// </summary>
        First = 1,

        /// <summary>
        /// The second one.
        /// </summary>
        Second = 2,

        /// <summary>
        /// The third one.
        /// </summary>
        Third = 3,

        /// <summary>
        /// The fourth one.
        /// </summary>
        Fourth = 4
    }

    /// <summary>
    /// Chi AudioOutput test plug-in model interface.
    /// </summary>
    public interface IChiAudioOutputTestModel
    {
        /// <summary>
        /// Occurs when the plug-in has been started.
        /// </summary>
        event EventHandler<EventArgs> PlugInStarted;

        /// <summary>
        /// Occurs when the plug-in has been stopped.
        /// </summary>
        event EventHandler<ErrorEventArgs> PlugInStopped;

        /// <summary>
        /// Occurs when the plug-in has encountered an error.
        /// </summary>
        event EventHandler<ErrorEventArgs> ErrorOccured;

        /// <summary>
        /// Occurs when the played frequency has been changed.
        /// </summary>
        event EventHandler<PlayedFrequencyChangedEventArgs> PlayedFrequencyChanged;

        /// <summary>
        /// Handles plug-in activation (gaining focus).
        /// </summary>
        void Activate();

        /// <summary>
        /// Handles plug-in deactivation (losing focus).
        /// </summary>
        void Deactivate();

        /// <summary>
        /// Sends the signal.
        /// </summary>
        /// <param name="channel">The channel.</param>
        void SendSignal(Channel channel);

        /// <summary>
        /// Stops the signal.
        /// </summary>
        void StopSignal();
    }
}
