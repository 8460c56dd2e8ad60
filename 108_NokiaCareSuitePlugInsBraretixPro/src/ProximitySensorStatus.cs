namespace Nokia.CareSuite.PlugIns.BraretixProximitySensorTest
{
    /// <summary>
    /// Result of one proximity sensor read, as the view shows it.
    /// </summary>
    public class ProximitySensorStatus
    {
        /// <summary>
        /// Gets or sets a value indicating whether the sensor is covered.
        /// </summary>
        public bool IsCovered { get; set; }
    }
}
