/*
 * Event data that carries one Frequency value. AudioOutput raises it with the tone about to play,
 * or with Frequency.None when playback stops.
 */
namespace Nokia.CareSuite.PlugIns.ChiAudioOutputTest
{
    using System;

    /// <summary>
    /// Played frequency changed event args.
    /// </summary>
    public class PlayedFrequencyChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PlayedFrequencyChangedEventArgs"/> class.
        /// </summary>
        /// <param name="frequency">Current frequency.</param>
        public PlayedFrequencyChangedEventArgs(Frequency frequency)
        {
            // The setter is public, so a handler can change the value that later handlers see.
            this.Frequency = frequency;
        }

        /// <summary>
        /// Gets or sets the current frequency.
        /// </summary>
        public Frequency Frequency { get; set; }
    }
}
