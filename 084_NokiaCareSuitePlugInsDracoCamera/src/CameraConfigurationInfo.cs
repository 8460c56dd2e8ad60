/*
 * Mutable data holders that pair a camera's identifiers and phone DCC file version with a nested
 * DccDataInfo record.
 */
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.DracoCameraConfiguration
{
    public sealed class CameraConfigurationInfo
    {
        public int CameraId { get; set; }

        public string ConfigurationId { get; set; }

        public DccDataInfo DccDataInfo { get; set; }

        public string PhoneDccFileVersion { get; set; }
    }

    public class DccDataInfo
    {
        /// <summary>
        /// This is an auto-property, so it stays null until a list is assigned.
        /// </summary>
        public List<byte> FirstBlockData { get; set; }

        public string LocalDccFileVersion { get; set; }
    }


}
