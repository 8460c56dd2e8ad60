using System.IO;

namespace Nokia.CareSuite.PlugIns.ChiAudioInputTest
{
    /// <summary>
    /// Specifically hold error information for audio play and record operation.
    /// </summary>
    public class AudioErrorEventArgs : ErrorEventArgs
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="exception">Specific exception</param>
        /// <param name="audioTestType">0 : Play; 1 : Record</param>
        /// <param name="audioPlayerRecorderTypeValue">audio test according to which type</param>
        public AudioErrorEventArgs(
            System.Exception exception,
            AudioTestType audioTestType,
            int audioPlayerRecorderTypeValue)
            : base(exception)
        {
            this.AudioTestyTpe = audioTestType;
            this.AudioPlayerRecorderTypeValue = audioPlayerRecorderTypeValue;
        }

        /// <summary>
        /// 0 : Play; 1 : Record
        /// </summary>
        public AudioTestType AudioTestyTpe { get; private set; }

        /// <summary>
        /// audio test according to which type
        /// </summary>
        public int AudioPlayerRecorderTypeValue { get; private set; }
    }
}
