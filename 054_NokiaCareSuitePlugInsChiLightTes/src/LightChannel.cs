namespace Nokia.CareSuite.PlugIns.ChiLightTest
{
    /// <summary>
    /// Light class
    /// </summary>
    public class LightChannel
    {
        /// <summary>
        /// Light channel number
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// Light name
        /// </summary>
        public string Name { get; set; }
    }
}
