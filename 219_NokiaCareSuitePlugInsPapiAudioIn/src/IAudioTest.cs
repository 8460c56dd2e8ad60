using System;
using System.ComponentModel;

namespace Nokia.CareSuite.PlugIns.PapiAudioInputTest
{
    /// <summary>
    /// Provides methods for audio input test.
    /// </summary>
    public interface IAudioTest
    {
        /// <summary>
        /// Occurs when the run test started.
        /// </summary>
        event EventHandler RunTestStarted;

        /// <summary>
        /// Occurs when the run test completed.
        /// </summary>
        event EventHandler<AsyncCompletedEventArgs> RunTestCompleted;

        /// <summary>
        /// Starts the audio feature run test asynchronous.
        /// </summary>
        void RunTestAsync(AudioInputConfiguration configuration);

        /// <summary>
        /// Stops the audio feature run test asynchronous.
        /// </summary>
        void StopTestAsync();
    }
}
