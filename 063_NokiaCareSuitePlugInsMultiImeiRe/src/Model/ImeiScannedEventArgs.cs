using System;

namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Model
{
    /// <summary>
    /// Event args carrying a scanned IMEI and whether the device was found.
    /// </summary>
    public class ImeiScannedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor takes the IMEI to be checked, and a boolean saying if the device is known
        /// </summary>
        /// <param name="imei">IMEI read from this device</param>
        /// <param name="found">True if the device was found</param>
        public ImeiScannedEventArgs(string imei, bool found)
        {
            Imei = imei;
            Found = found;
        }

        /// <summary>
        /// Gets whether the device was found.
        /// </summary>
        public bool Found { get; private set; }

        /// <summary>
        /// IMEI read from this device.
        /// </summary>
        public string Imei { get; private set; }
    }
}
