/*
 * Maps string keys to settings objects that each hold one AudioRecorder value. CreateSettings
 * builds a new dictionary on every call, in which all keys share just two settings instances: one
 * with RefMic2 and one with RefMic3.
 */
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.ChiAudioInputTest
{
    public class AudioInputSettings
    {
        /// <summary>
        /// Stores the value unchanged; the private setter keeps it from being changed outside this
        /// class, so the shared instances stay as built.
        /// </summary>
        public AudioInputSettings(AudioRecorder microphoneCount)
        {
            MicrophoneCount = microphoneCount;            
        }

        public AudioRecorder MicrophoneCount { get; private set; }
    }

    internal static class AudioInputSettingsFactory
    {
        public static Dictionary<string, AudioInputSettings> CreateSettings()
        {
            Dictionary<string, AudioInputSettings> audioSettings = new Dictionary<string, AudioInputSettings>();

            // Each key added below points to one of these two objects, so keys in the same group
            // get the same reference.
            AudioInputSettings twoRefMics = new AudioInputSettings(AudioRecorder.RefMic2);
            AudioInputSettings threeRefMics = new AudioInputSettings(AudioRecorder.RefMic3);


            // Add throws ArgumentException on a repeated key, so each key may appear only once
            // across both groups. The default string comparer matches keys exactly, case included.
            audioSettings.Add("RM-820", threeRefMics);
            audioSettings.Add("RM-821", threeRefMics);
            audioSettings.Add("RM-822", threeRefMics);
            audioSettings.Add("RM-860", threeRefMics);
            audioSettings.Add("RM-867", threeRefMics);
            audioSettings.Add("RM-927", threeRefMics);
            audioSettings.Add("RM-931", threeRefMics);
            audioSettings.Add("RM-932", threeRefMics);
            audioSettings.Add("RM-933", threeRefMics);
            audioSettings.Add("RM-937", threeRefMics);
            audioSettings.Add("RM-938", threeRefMics);
            audioSettings.Add("RM-939", threeRefMics);
            audioSettings.Add("RM-940", threeRefMics);

            audioSettings.Add("RM-824", twoRefMics);
            audioSettings.Add("RM-825", twoRefMics);
            audioSettings.Add("RM-826", twoRefMics);
            audioSettings.Add("RM-845", twoRefMics);
            audioSettings.Add("RM-846", twoRefMics);
            audioSettings.Add("RM-875", twoRefMics);
            audioSettings.Add("RM-876", twoRefMics);
            audioSettings.Add("RM-877", twoRefMics);
            audioSettings.Add("RM-878", twoRefMics);
            audioSettings.Add("RM-885", twoRefMics);
            audioSettings.Add("RM-887", twoRefMics);
            audioSettings.Add("RM-913", twoRefMics);
            audioSettings.Add("RM-915", twoRefMics);
            audioSettings.Add("RM-917", twoRefMics);
            audioSettings.Add("RM-892", twoRefMics);
            audioSettings.Add("RM-893", twoRefMics);
            audioSettings.Add("RM-910", twoRefMics);

            // Keys not listed are absent: TryGetValue returns false and the indexer throws
            // KeyNotFoundException.
            return audioSettings;
        }
    }
}
