// ReSharper disable CheckNamespace

namespace Nokia.CareSuite.PlugIns.BraretixProximitySensorCalibration
{
    /// <summary>
	/// Contains information of available reference device.
	/// </summary>
    public class ReferenceDevice
    {
        /// <summary>
        /// Gets or sets name of reference device.
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets connection id.
        /// </summary>
        public string ConnectionId
        {
            get;
            set;
        }
    }
}
