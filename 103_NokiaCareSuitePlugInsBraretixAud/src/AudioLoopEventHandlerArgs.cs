namespace Nokia.CareSuite.PlugIns.BraretixAudioInputTest {
    using System;

    /// <summary>
    /// Event handler arguments for the audio loop event.
    /// </summary>
    public class AudioLoopEventHandlerArgs : EventArgs {
        /// <summary>
        /// Initializes a new instance of the <see cref="AudioLoopEventHandlerArgs"/> class.
        /// </summary>
        /// <param name="braretixAudioLoop">The loop that should be started.</param>
        /// <param name="volume">The volume for the loop.</param>
        public AudioLoopEventHandlerArgs(BraretixAudioLoop braretixAudioLoop, int volume) {
            // Volume is stored as an int, but RunLoopback casts it to a byte, so only values 0 to
            // 255 reach the device unchanged; larger values wrap around.
            this.Volume = volume;
            this.BraretixAudioLoop = braretixAudioLoop;
        }

        /// <summary>
        /// Gets or sets the loop that should be started.
        /// </summary>
        public BraretixAudioLoop BraretixAudioLoop { get; set; }

        /// <summary>
        /// Gets or sets the volume for the loop.
        /// </summary>
        public int Volume { get; set; }
    }
}
