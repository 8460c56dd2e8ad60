namespace Nokia.CareSuite.PlugIns.DracoToneGenerator
{
    /// <summary>
    /// Tone Generator configuration
    /// </summary>
    public class ToneGeneratorConfiguration
    {
        /// <summary>
        /// Generated sound frequency
        /// </summary>
        public int Frequency { get; set; }

        /// <summary>
        /// Generated sound volume
        /// </summary>
        public double Volume { get; set; }

        /// <summary>
        /// Audio source
        /// </summary>
        public EnumToneGeneratorOutput Output { get; set; }
    }
}
