namespace Nokia.CareSuite.PlugIns.PapiToneGenerator
{
    using System;
    using Nokia.ProductApi.AudioVisual;

    /// <summary>
    /// Represents a configuration of a tone generator test.
    /// </summary>
    public class ToneGeneratorConfiguration
    {
        /// <summary>
        /// Gets or sets the Volume.
        /// </summary>
        /// <value>
        /// The Volume setting.
        /// </value>
        [CLSCompliant(false)]
        public EnumAudioToneVol Volume { get; set; }

        /// <summary>
        /// Gets or sets the Frequency.
        /// </summary>
        /// <value>
        /// The Frequency setting.
        /// </value>
        public int Frequency { get; set; }

        /// <summary>
        /// Gets or sets the ToneLength.
        /// </summary>
        /// <value>
        /// The ToneLength value.
        /// </value>
        public int ToneLength { get; set; }

        /// <summary>
        /// Gets or sets the MixerToneOut.
        /// </summary>
        /// <value>
        /// The MixerToneOut value.
        /// </value>
        [CLSCompliant(false)]
        public EnumAudioMixerToneOut MixerToneOut { get; set; }
    }
}
