namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Model {

    using System;

    /// <summary>
    /// Thrown when no connected device has the IMEI looked for.
    /// </summary>
    [Serializable]
    internal class DeviceNotFoundException : Exception {

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceNotFoundException"/> class.
        /// </summary>
        /// <param name="imei">The IMEI that no device has.</param>
        public DeviceNotFoundException(string imei)
            : base("No connected device has the IMEI " + imei + ".") {
        }
    }
}
