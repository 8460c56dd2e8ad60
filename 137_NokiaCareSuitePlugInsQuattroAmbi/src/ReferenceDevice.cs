namespace Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorCalibration
{
    /// <summary>
    /// Represents the reference device which calibration can be done to.
    /// </summary>
    public class ReferenceDevice
    {
        /// <summary>
        /// Gets or sets the name of the device.
        /// </summary>
        /// <value>A name as string.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the connection id.
        /// </summary>
        /// <value>The connection id as string.</value>
        public string ConnectionId { get; set; }
    }
}
