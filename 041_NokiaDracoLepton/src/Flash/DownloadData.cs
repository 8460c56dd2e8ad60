namespace Nokia.Draco.Lepton.Flash
{
    using System;

    /// <summary>
    /// This class represents download data element in EBL file.
    /// </summary>
    internal class DownloadData
    {
        /// <summary>
        /// Size of download data element
        /// </summary>
        public const uint SizeInFile = 28;

        /// <summary>
        /// Initializes a new instance of the DownloadData class.
        /// </summary>
        /// <param name="data">Bytes array, that can represent this class</param>
        public DownloadData(byte[] data)
        {
            this.LoadMapIndex = BitConverter.ToUInt32(data, 0);
            this.Crc = BitConverter.ToUInt32(data, 12);
            this.DataLength = BitConverter.ToUInt32(data, 16);
            this.DataOffset = BitConverter.ToUInt32(data, 24);
        }

        /// <summary>
        /// Gets offset of download data for given uid
        /// </summary>
        public uint DataOffset { get; private set; }

        /// <summary>
        /// Gets length of download data for given uid
        /// </summary>
        public uint DataLength { get; private set; }

        /// <summary>
        /// Gets CRC value
        /// </summary>
        public uint Crc { get; private set; }

        /// <summary>
        /// Gets load map index
        /// </summary>
        public uint LoadMapIndex { get; private set; }
    }
}
